// Stand-in for Microsoft.TeamFoundation.WorkItemTracking.Client: projects, work item types, work items,
// stored queries and WIQL queries over the stand-in's XML data file; saves are written back to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Common;

namespace Microsoft.TeamFoundation.WorkItemTracking.Common
{
    public class WorkItemTrackingException : Exception
    {
        public WorkItemTrackingException(string message) : base(message) { }
    }
}

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    public class ValidationException : WorkItemTrackingException
    {
        public ValidationException(string message) : base(message) { }
    }

    public class ConnectionException : WorkItemTrackingException
    {
        public ConnectionException(string message) : base(message) { }
    }

    public enum QueryScope
    {
        Public,
        Private
    }

    public delegate void WorkItemFieldChangeEventHandler(object sender, WorkItemEventArgs e);

    public class WorkItemEventArgs : EventArgs
    {
        internal WorkItemEventArgs(Field field)
        {
            Field = field;
        }

        /// <summary>
        /// Null when the whole item changed (saved or synchronised).
        /// </summary>
        public Field Field { get; private set; }
    }

    public class BatchSaveError
    {
        internal BatchSaveError(WorkItem workItem, Exception exception)
        {
            WorkItem = workItem;
            Exception = exception;
        }

        public WorkItem WorkItem { get; private set; }
        public Exception Exception { get; private set; }
    }

    public class FieldDefinition
    {
        internal FieldDefinition(XElement data)
        {
            ReferenceName = (string)data.Attribute("ref");
            Name = (string)data.Attribute("name");
            FieldType = (string)data.Attribute("type") ?? "String";
            IsReadOnly = (bool?)data.Attribute("readOnly") == true;
        }

        public string Name { get; private set; }
        public string ReferenceName { get; private set; }
        /// <summary>String, PlainText, Integer or DateTime.</summary>
        internal string FieldType { get; private set; }
        internal bool IsReadOnly { get; private set; }

        internal bool IsNamed(string name)
        {
            return string.Equals(name, Name, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(name, ReferenceName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The typed value of a text, or the text itself when it does not fit the type; empty is null.
        /// </summary>
        internal object Parse(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            int number;
            DateTime date;
            if (FieldType == "Integer" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) return number;
            if (FieldType == "DateTime" && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
            return text;
        }

        internal bool Fits(object value)
        {
            return value == null || (FieldType == "Integer" ? value is int : FieldType == "DateTime" ? value is DateTime : value is string);
        }
    }

    public class FieldDefinitionCollection : ReadOnlyCollection<FieldDefinition>
    {
        internal FieldDefinitionCollection(IList<FieldDefinition> list) : base(list) { }

        /// <summary>
        /// By name or reference name; throws ArgumentException for an unknown field.
        /// </summary>
        public FieldDefinition this[string name]
        {
            get { return Find(name) ?? throw new ArgumentException(string.Format("The field '{0}' does not exist.", name)); }
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        internal FieldDefinition Find(string name)
        {
            return this.FirstOrDefault(d => d.IsNamed(name));
        }
    }

    public class Field
    {
        private object _value;

        internal Field(WorkItem item, FieldDefinition definition, bool isRequired)
        {
            WorkItem = item;
            Definition = definition;
            IsRequired = isRequired;
        }

        public string Name { get { return Definition.Name; } }
        public string ReferenceName { get { return Definition.ReferenceName; } }

        /// <summary>
        /// Setting a different value raises the item's FieldChanged.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                if (value as string == string.Empty) value = null;
                if (Equals(value, _value)) return;
                _value = value;
                WorkItem.RaiseFieldChanged(this);
            }
        }

        internal WorkItem WorkItem { get; private set; }
        internal FieldDefinition Definition { get; private set; }
        internal bool IsRequired { get; private set; }
        internal object OriginalValue { get; set; }
        internal bool IsEditable { get { return !Definition.IsReadOnly; } }

        /// <summary>Sets the value without raising FieldChanged and marks it as the server's value.</summary>
        internal void Load(object value)
        {
            _value = OriginalValue = value;
        }
    }

    public class FieldCollection : ReadOnlyCollection<Field>
    {
        internal FieldCollection(IList<Field> list) : base(list) { }

        /// <summary>
        /// By name or reference name; throws ArgumentException when the item's type has no such field.
        /// </summary>
        public Field this[string name]
        {
            get { return Find(name) ?? throw new ArgumentException(string.Format("The field '{0}' does not exist on this work item.", name)); }
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        internal Field Find(string name)
        {
            return this.FirstOrDefault(f => f.Definition.IsNamed(name));
        }
    }

    public class StoredQuery
    {
        internal StoredQuery(XElement data)
        {
            Name = (string)data.Attribute("name");
            QueryGuid = (Guid)data.Attribute("guid");
            QueryScope = (QueryScope)Enum.Parse(typeof(QueryScope), (string)data.Attribute("scope") ?? "Public");
            QueryText = data.Value.Trim();
        }

        public string Name { get; private set; }
        public string QueryText { get; private set; }
        public Guid QueryGuid { get; private set; }
        public QueryScope QueryScope { get; private set; }
    }

    public class StoredQueryCollection : ReadOnlyCollection<StoredQuery>
    {
        internal StoredQueryCollection(IList<StoredQuery> list) : base(list) { }
    }

    public class Project
    {
        internal Project(WorkItemStore store, XElement data, IEnumerable<XElement> types)
        {
            Store = store;
            Id = (int)data.Attribute("id");
            Name = (string)data.Attribute("name");
            HasWorkItemReadRights = (bool?)data.Attribute("canRead") != false;
            WorkItemTypes = new WorkItemTypeCollection(types.Select(t => new WorkItemType(this, t)).ToList());
            StoredQueries = new StoredQueryCollection(data.Elements("StoredQuery").Select(q => new StoredQuery(q)).ToList());
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public bool HasWorkItemReadRights { get; private set; }
        public WorkItemTypeCollection WorkItemTypes { get; private set; }
        public StoredQueryCollection StoredQueries { get; private set; }
        internal WorkItemStore Store { get; private set; }
    }

    public class ProjectCollection : ReadOnlyCollection<Project>
    {
        internal ProjectCollection(IList<Project> list) : base(list) { }

        public Project this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name) ?? throw new ArgumentException(string.Format("The project '{0}' does not exist.", name)); }
        }
    }

    public class WorkItemType
    {
        private readonly List<KeyValuePair<FieldDefinition, bool>> _fields;

        internal WorkItemType(Project project, XElement data)
        {
            Project = project;
            Name = (string)data.Attribute("name");
            _fields = data.Elements("Field")
                .Select(f => new KeyValuePair<FieldDefinition, bool>(project.Store.FieldDefinitions[(string)f.Attribute("ref")], (bool?)f.Attribute("required") == true))
                .ToList();
        }

        public string Name { get; private set; }
        public Project Project { get; private set; }

        /// <summary>
        /// A new, unsaved item (Id 0, State Active, Reason New); Save gives it its id.
        /// </summary>
        public WorkItem NewWorkItem()
        {
            var item = new WorkItem(this);
            // State and Reason are always Active and New here, whatever the type, unlike the
            // library, which takes a new item's initial state and reason from the work item type's
            // workflow definition.
            item.Fields["System.State"].Load("Active");
            item.Fields["System.Reason"].Load("New");
            return item;
        }

        internal IEnumerable<Field> CreateFields(WorkItem item)
        {
            return _fields.Select(f => new Field(item, f.Key, f.Value));
        }
    }

    public class WorkItemTypeCollection : ReadOnlyCollection<WorkItemType>
    {
        internal WorkItemTypeCollection(IList<WorkItemType> list) : base(list) { }

        public WorkItemType this[string name]
        {
            get { return this.FirstOrDefault(t => t.Name == name) ?? throw new ArgumentException(string.Format("The work item type '{0}' does not exist.", name)); }
        }
    }

    public class WorkItemCollection : ReadOnlyCollection<WorkItem>
    {
        internal WorkItemCollection(IList<WorkItem> list, List<FieldDefinition> displayFields) : base(list)
        {
            DisplayFields = displayFields;
        }

        internal List<FieldDefinition> DisplayFields { get; private set; }
    }

    public class WorkItem
    {
        internal WorkItem(WorkItemType type)
        {
            Type = type;
            Fields = new FieldCollection(type.CreateFields(this).ToList());
            Fields["System.WorkItemType"].Load(type.Name);
            Fields["System.TeamProject"].Load(type.Project.Name);
        }

        /// <summary>
        /// Raised when a field's value changes (Field set), or with a null Field after Save and SyncToLatest.
        /// </summary>
        public event WorkItemFieldChangeEventHandler FieldChanged;

        /// <summary>0 until a new item is saved.</summary>
        public int Id { get { return (int?)Fields["System.Id"].Value ?? 0; } }
        public string Title { get { return (string)this["System.Title"]; } set { this["System.Title"] = value; } }
        public string State { get { return (string)this["System.State"]; } }
        public DateTime CreatedDate { get { return (DateTime?)this["System.CreatedDate"] ?? DateTime.MinValue; } }
        public string CreatedBy { get { return (string)this["System.CreatedBy"]; } }
        public WorkItemType Type { get; private set; }
        public Project Project { get { return Type.Project; } }
        public FieldCollection Fields { get; private set; }

        /// <summary>A field's value by name or reference name.</summary>
        public object this[string name]
        {
            get { return Fields[name].Value; }
            set { Fields[name].Value = value; }
        }

        /// <summary>New, or a field differs from the server's copy.</summary>
        public bool IsDirty
        {
            get { return Id == 0 || Fields.Any(f => !Equals(f.Value, f.OriginalValue)); }
        }

        /// <summary>
        /// Writes the item to the data file. ValidationException for an empty required field or a value
        /// that does not fit its field. A new item gets the next id, CreatedDate and CreatedBy.
        /// </summary>
        public void Save()
        {
            if (!IsDirty) return;

            var invalid = Fields.FirstOrDefault(f => f.IsRequired && f.Value == null);
            if (invalid != null)
                throw new ValidationException(string.Format("The field '{0}' cannot be empty.", invalid.Name));
            invalid = Fields.FirstOrDefault(f => !f.Definition.Fits(f.Value));
            if (invalid != null)
                throw new ValidationException(string.Format("The value '{0}' is not valid for the field '{1}'.", invalid.Value, invalid.Name));

            var store = Project.Store;
            StandInData.Update(store.Server.Url, server =>
            {
                if (Id == 0)
                {
                    var now = DateTime.Now;
                    Fields["System.Id"].Load(server.Descendants("WorkItem").Select(w => (int)w.Attribute("id")).DefaultIfEmpty(0).Max() + 1);
                    Fields["System.CreatedDate"].Load(now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)));
                    Fields["System.CreatedBy"].Load(store.Server.AuthenticatedUserName);
                }

                var data = new XElement("WorkItem", new XAttribute("id", Id), new XAttribute("type", Type.Name),
                    Fields.Where(f => f.Value != null && !IsDerived(f)).Select(f => new XElement("Field", new XAttribute("ref", f.ReferenceName), Format(f.Value))));
                var old = server.Descendants("WorkItem").FirstOrDefault(w => (int)w.Attribute("id") == Id);
                if (old != null) old.ReplaceWith(data);
                else server.Elements("Project").First(p => (string)p.Attribute("name") == Project.Name).Add(data);
            });

            foreach (var field in Fields) field.OriginalValue = field.Value;
            RaiseFieldChanged(null);
        }

        /// <summary>
        /// Replaces the field values with the server's copy (a new item is left as it is).
        /// </summary>
        public void SyncToLatest()
        {
            if (Id == 0) return;
            var data = StandInData.LoadServer(Project.Store.Server.Url).Descendants("WorkItem").FirstOrDefault(w => (int)w.Attribute("id") == Id);
            if (data == null) return;
            Load(data);
            RaiseFieldChanged(null);
        }

        internal void Load(XElement data)
        {
            foreach (var field in Fields.Where(f => !IsDerived(f)))
            {
                var value = data.Elements("Field").FirstOrDefault(e => (string)e.Attribute("ref") == field.ReferenceName);
                field.Load(value == null ? null : field.Definition.Parse(value.Value));
            }
            Fields["System.Id"].Load((int)data.Attribute("id"));
        }

        internal void RaiseFieldChanged(Field field)
        {
            var handler = FieldChanged;
            if (handler != null) handler(this, new WorkItemEventArgs(field));
        }

        /// <summary>Id, type and project are the item element's attributes and place, not Field elements.</summary>
        private static bool IsDerived(Field field)
        {
            return field.ReferenceName == "System.Id" || field.ReferenceName == "System.WorkItemType" || field.ReferenceName == "System.TeamProject";
        }

        private static string Format(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString("s", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class WorkItemStore
    {
        internal WorkItemStore(TeamFoundationServer server)
        {
            Server = server;
            var data = StandInData.LoadServer(server.Url);
            FieldDefinitions = new FieldDefinitionCollection(data.Elements("FieldDefinition").Select(d => new FieldDefinition(d)).ToList());
            var types = data.Elements("WorkItemType").ToList();
            Projects = new ProjectCollection(data.Elements("Project").Select(p => new Project(this, p, types)).ToList());
        }

        public ProjectCollection Projects { get; private set; }
        public FieldDefinitionCollection FieldDefinitions { get; private set; }
        internal TeamFoundationServer Server { get; private set; }

        /// <summary>
        /// Runs a WIQL query over the items of the projects with read rights. Variables: @name is looked
        /// up in the dictionary (e.g. "project"); @me defaults to the authenticated user.
        /// ValidationException for anything outside the supported WIQL.
        /// </summary>
        public WorkItemCollection Query(string wiql, IDictionary variables)
        {
            var query = new Wiql(wiql, FieldDefinitions, name =>
            {
                if (variables != null)
                    foreach (DictionaryEntry entry in variables)
                        if (string.Equals(entry.Key.ToString(), name, StringComparison.OrdinalIgnoreCase))
                            return Convert.ToString(entry.Value, CultureInfo.InvariantCulture);
                if (string.Equals(name, "me", StringComparison.OrdinalIgnoreCase)) return Server.AuthenticatedUserName;
                throw new ValidationException(string.Format("The variable @{0} is not defined.", name));
            });
            return new WorkItemCollection(query.Run(LoadItems()).ToList(), query.Select);
        }

        /// <summary>
        /// Null when no readable project holds the id.
        /// </summary>
        public WorkItem GetWorkItem(int id)
        {
            // An id that no readable project holds gives null in this stub, unlike the library's
            // GetWorkItem, which throws DeniedOrNotExistException.
            return LoadItems().FirstOrDefault(i => i.Id == id);
        }

        /// <summary>
        /// Saves each item; one error per item whose save failed.
        /// </summary>
        public BatchSaveError[] BatchSave(WorkItem[] workItems)
        {
            var errors = new List<BatchSaveError>();
            // Each item is saved and written to the data file on its own, one after another,
            // unlike the library, which sends the whole batch to the server in one call.
            foreach (var item in workItems)
            {
                try
                {
                    item.Save();
                }
                catch (Exception ex)
                {
                    errors.Add(new BatchSaveError(item, ex));
                }
            }
            return errors.ToArray();
        }

        private IEnumerable<WorkItem> LoadItems()
        {
            var data = StandInData.LoadServer(Server.Url);
            foreach (var project in Projects.Where(p => p.HasWorkItemReadRights))
            {
                var items = data.Elements("Project").Where(p => (string)p.Attribute("name") == project.Name).Elements("WorkItem");
                foreach (var itemData in items)
                {
                    var item = new WorkItem(project.WorkItemTypes[(string)itemData.Attribute("type")]);
                    item.Load(itemData);
                    yield return item;
                }
            }
        }
    }
}
