// Stand-in for the Team Foundation WIQL engine: the subset the stored queries and the title search use,
// SELECT fields FROM WorkItems [WHERE conditions with AND/OR/parentheses] [ORDER BY field [ASC|DESC], ...].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    internal sealed class Wiql
    {
        private static readonly Regex TokenPattern = new Regex(
            @"\G\s*(?:(?<f>\[[^\]]*\])|(?<s>'(?:[^']|'')*'|""(?:[^""]|"""")*"")|(?<n>-?\d+)(?![\w.])|(?<v>@\w+)|(?<o><>|<=|>=|=|<|>|[(),])|(?<w>[A-Za-z_][\w.]*))\s*");
        /// <summary>
        /// Only these operators are accepted; TFS WIQL also has IN, UNDER, EVER and NOT forms,
        /// which end here in a ValidationException.
        /// </summary>
        private static readonly string[] Operators = { "=", "<>", "<", ">", "<=", ">=", "CONTAINS" };
        private static readonly IComparer<object> ValueComparer = Comparer<object>.Create(CompareValues);

        private readonly List<KeyValuePair<char, string>> _tokens = new List<KeyValuePair<char, string>>();
        private readonly FieldDefinitionCollection _fields;
        private readonly Func<string, string> _variable;
        private readonly List<KeyValuePair<FieldDefinition, bool>> _orderBy = new List<KeyValuePair<FieldDefinition, bool>>();
        private Func<WorkItem, bool> _where = item => true;
        private int _position;

        /// <summary>
        /// Parses the text; the variable function gives the value of @name (or throws).
        /// </summary>
        public Wiql(string text, FieldDefinitionCollection fields, Func<string, string> variable)
        {
            _fields = fields;
            _variable = variable;
            Select = new List<FieldDefinition>();
            Tokenize(text ?? string.Empty);

            Expect("SELECT");
            do Select.Add(ParseField()); while (Accept(","));
            Expect("FROM");
            // Only the WorkItems source is accepted; TFS WIQL can also query FROM WorkItemLinks.
            Expect("WorkItems");
            if (Accept("WHERE")) _where = ParseOr();
            if (Accept("ORDER"))
            {
                Expect("BY");
                do
                {
                    var field = ParseField();
                    bool descending = Accept("DESC");
                    if (!descending) Accept("ASC");
                    _orderBy.Add(new KeyValuePair<FieldDefinition, bool>(field, descending));
                } while (Accept(","));
            }
            // An ASOF clause, which TFS WIQL allows after the conditions, is not parsed, so it
            // reaches this check and throws.
            if (_position < _tokens.Count) throw Error("Unexpected '{0}'.", _tokens[_position].Value);
        }

        public List<FieldDefinition> Select { get; private set; }

        /// <summary>
        /// The items that meet the WHERE conditions, in ORDER BY order (by ID without one).
        /// </summary>
        public IEnumerable<WorkItem> Run(IEnumerable<WorkItem> items)
        {
            var order = _orderBy.Count > 0 ? _orderBy : new List<KeyValuePair<FieldDefinition, bool>> { new KeyValuePair<FieldDefinition, bool>(_fields["System.Id"], false) };
            var sorted = items.Where(_where).OrderBy(i => 0);
            foreach (var key in order)
            {
                var field = key.Key.ReferenceName;
                Func<WorkItem, object> value = i => i.Fields.Find(field) == null ? null : i.Fields.Find(field).Value;
                sorted = key.Value ? sorted.ThenByDescending(value, ValueComparer) : sorted.ThenBy(value, ValueComparer);
            }
            return sorted;
        }

        private void Tokenize(string text)
        {
            int position = 0;
            while (text.Substring(position).Trim().Length > 0)
            {
                var match = TokenPattern.Match(text, position);
                if (!match.Success) throw Error("Unexpected character '{0}' at position {1}.", text.Substring(position).Trim()[0], position + 1);
                var group = new[] { "f", "s", "n", "v", "o", "w" }.First(g => match.Groups[g].Success);
                _tokens.Add(new KeyValuePair<char, string>(group[0], match.Groups[group].Value));
                position += match.Length;
            }
        }

        private Func<WorkItem, bool> ParseOr()
        {
            var left = ParseAnd();
            while (Accept("OR"))
            {
                var first = left;
                var second = ParseAnd();
                left = item => first(item) || second(item);
            }
            return left;
        }

        private Func<WorkItem, bool> ParseAnd()
        {
            var left = ParseCondition();
            while (Accept("AND"))
            {
                var first = left;
                var second = ParseCondition();
                left = item => first(item) && second(item);
            }
            return left;
        }

        private Func<WorkItem, bool> ParseCondition()
        {
            if (Accept("("))
            {
                var inner = ParseOr();
                Expect(")");
                return inner;
            }

            var field = ParseField();
            var op = Next("an operator after '" + field.Name + "'").Value.ToUpperInvariant();
            if (!Operators.Contains(op)) throw Error("'{0}' is not a supported operator.", op);

            var token = Next("a value after " + op);
            string text;
            if (token.Key == 's') text = token.Value.Substring(1, token.Value.Length - 2).Replace(new string(token.Value[0], 2), token.Value.Substring(0, 1));
            else if (token.Key == 'n') text = token.Value;
            else if (token.Key == 'v') text = _variable(token.Value.Substring(1)) ?? string.Empty;
            else throw Error("'{0}' is not a value.", token.Value);

            bool isText = field.FieldType == "String" || field.FieldType == "PlainText";
            object expected = isText ? text : field.Parse(text);
            if (!isText && op == "CONTAINS") throw Error("CONTAINS cannot be used with the field '{0}'.", field.Name);
            if (!isText && (expected == null || expected is string)) throw Error("'{0}' is not a valid value for the field '{1}'.", text, field.Name);

            var reference = field.ReferenceName;
            return item =>
            {
                var actual = item.Fields.Find(reference) == null ? null : item.Fields.Find(reference).Value;
                if (op == "CONTAINS") return (actual as string ?? string.Empty).IndexOf((string)expected, StringComparison.OrdinalIgnoreCase) >= 0;
                if (actual == null && !isText) return op == "<>";
                int compared = CompareValues(actual ?? string.Empty, expected);
                switch (op)
                {
                    case "=": return compared == 0;
                    case "<>": return compared != 0;
                    case "<": return compared < 0;
                    case ">": return compared > 0;
                    case "<=": return compared <= 0;
                    default: return compared >= 0;
                }
            };
        }

        private FieldDefinition ParseField()
        {
            var token = Next("a field");
            if (token.Key != 'f' && token.Key != 'w') throw Error("Expected a field but found '{0}'.", token.Value);
            var name = token.Key == 'f' ? token.Value.Substring(1, token.Value.Length - 2).Trim() : token.Value;
            var field = _fields.Find(name);
            if (field == null) throw Error("The field '{0}' does not exist.", name);
            return field;
        }

        private KeyValuePair<char, string> Next(string expected)
        {
            if (_position >= _tokens.Count) throw Error("Expected {0} at the end of the query.", expected);
            return _tokens[_position++];
        }

        private bool Accept(string word)
        {
            if (_position >= _tokens.Count || _tokens[_position].Key == 's' || _tokens[_position].Key == 'f' ||
                !string.Equals(_tokens[_position].Value, word, StringComparison.OrdinalIgnoreCase)) return false;
            _position++;
            return true;
        }

        private void Expect(string word)
        {
            if (!Accept(word))
                throw Error("Expected '{0}' but found {1}.", word, _position < _tokens.Count ? "'" + _tokens[_position].Value + "'" : "the end of the query");
        }

        private static ValidationException Error(string format, params object[] args)
        {
            return new ValidationException("The query is not valid: " + string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>Nulls first, text without case, other values by their own order.</summary>
        private static int CompareValues(object x, object y)
        {
            if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
            if (x is string || y is string || x.GetType() != y.GetType())
                return string.Compare(Convert.ToString(x, CultureInfo.InvariantCulture), Convert.ToString(y, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            return ((IComparable)x).CompareTo(y);
        }
    }
}
