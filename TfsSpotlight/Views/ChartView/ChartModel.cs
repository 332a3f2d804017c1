/*
 * Holds the state behind a chart of a work item query result: the query, its results, the
 * persisted chart options, the chart area and the last generated series. The constructor sets up
 * default options, the chart area and the list of offered chart types. Load then binds a query and
 * its results, reads the options saved for that query and builds the field list. GenerateChartData
 * turns the results into a series grouped by the chosen field, and UpdateChartStyle reapplies the
 * options to that series. SaveConfiguration writes the options back to isolated storage under a
 * file name derived from the query.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.ChartView;
using Lorlatra.TfsSpotlight.Views.ChartView.ChartData;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.ChartView
{
    [Pluggable("ChartModel")]
    [Author("Jan Nowak")]
    public class ChartModel : IChartModel
    {
        private IIsolatedStorageService IsolatedStorageService { get; set; }
        private QueryResult QueryResult { get; set; }
        /// <summary>
        /// Last series built by GenerateChartData. It is null until then, and while it is null
        /// UpdateChartStyle does nothing.
        /// </summary>
        private Series ChartData { get; set; }

        public ChartArea ChartArea { get; private set; }
        public QueryDescriptor Query { get; private set; }
        public List<string> Fields { get; private set; }
        public List<string> ChartTypes { get; private set; }
        public ChartOptions ChartOptions { get;  private set; }
        /// <summary>
        /// A new Title object is built on every read. Like Title and Caption, it reads Query, which
        /// only Load sets.
        /// </summary>
        public Title ChartTitle
        {
            get
            {
                return new Title(string.Format("'{0}' query result grouped by '{1}' field", Query.Name, ChartOptions.FieldName),
                                     Docking.Top, new Font("Verdana", 20, FontStyle.Bold), Color.Black);
            }
        }

        public string Title
        {
            get { return string.Format("Chart based on '{0}' query.", Query.Name); }
        }

        public string Caption
        {
            get { return string.Format("Chart ({0})", Query.Name); }
        }

        public ChartModel(IIsolatedStorageService isolatedStorageService)
        {
            IsolatedStorageService = isolatedStorageService;
            // Gives the model options before Load is called; Load replaces them with the saved
            // ones.
            ChartOptions=new ChartOptions();
            SetUpChartArea();
            SetUpChartTypes();
        }

        private void SetUpChartArea()
        {
            ChartArea = new ChartArea();
            ChartArea.Name = "QueryChartArea";
            ChartArea.AxisX.IsLabelAutoFit = true;
            ChartArea.AxisX.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont |
                                                LabelAutoFitStyles.DecreaseFont |
                                                LabelAutoFitStyles.LabelsAngleStep90 |
                                                LabelAutoFitStyles.WordWrap;
            // The X axis is hidden, so the label auto-fit settings above only matter if the axis
            // is enabled again.
            ChartArea.AxisX.Enabled = AxisEnabled.False;

        }

        /// <summary>
        /// Refresh chart data
        /// </summary>
        /// <param name="queryResult">Query of chart</param>
        public void Load(QueryDescriptor query,QueryResult queryResult)
        {
            // Query must be set before LoadConfiguration, which derives the options file name from
            // it. The options must be loaded before SetUpWorkItemFields, which reads their recent
            // field selections.
            Query = query;
            QueryResult = queryResult;
            LoadConfiguration();
            SetUpWorkItemFields();
        }

        private void SetUpChartTypes()
        {
            ChartTypes = new List<string>();
            // Chart types are stored as enum names, for example "Pie", not as enum values.
            ChartTypes.Add(SeriesChartType.Pie.ToString());
            ChartTypes.Add(SeriesChartType.Doughnut.ToString());
            ChartTypes.Add(SeriesChartType.Bar.ToString());
            ChartTypes.Add(SeriesChartType.Column.ToString());
        }

        public void SetUpWorkItemFields()
        {
            List<string> tempFields = new List<string>();
            // Field names come only from the first work item. With an empty result, the list holds
            // just the recent selections and the empty separator.
            if(QueryResult.Result.Count>0)
            {
                WorkItem workItem=QueryResult.Result[0];
                foreach (Field field in workItem.Fields)
                {
                    tempFields.Add(field.Name);
                }
            }

            tempFields.Sort();
            Fields = new List<string>();
            // The order is recent selections, then one empty entry, then all field names sorted.
            // For recent ["State"] and fields Title and Area Path, the list is State, "", Area
            // Path, Title.
            Fields.AddRange(ChartOptions.RecentFieldsSelection);
            Fields.Add(string.Empty);
            Fields.AddRange(tempFields);
        }

        private void LoadConfiguration()
        {
            ChartOptions = IsolatedStorageService.Load<ChartOptions>(Query.GetChartConfigurationFileName());
            // When nothing is loaded for this query, default options are used.
            if (ChartOptions==null)
            {
                ChartOptions = new ChartOptions();
            }
           
            // The 3D flag is applied to the chart area here because UpdateChartStyle skips
            // everything until a series exists.
            ChartArea.Area3DStyle.Enable3D = ChartOptions.ShowIn3D;
        }


        public void SaveConfiguration()
        {
            IsolatedStorageService.Save(ChartOptions, Query.GetChartConfigurationFileName());
        }

        public Series GenerateChartData()
        {
            string fieldName = ChartOptions.FieldName;
            // With no grouping field chosen, this returns null and leaves ChartData as it was.
            if (string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            StringChartData stringChartData = new StringChartData();
            stringChartData.CreateData(QueryResult, fieldName);
            Series result = stringChartData.GetData(ChartOptions);
            // Binds the series to this model's chart area by the area's name.
            result.ChartArea = ChartArea.Name;
            ChartData = result;
            AssignAlternatingColor();
            return result;
        }

        public void UpdateChartStyle()
        {
            if (ChartData == null)
            {
                return;
            }
            ChartArea.Area3DStyle.Enable3D = ChartOptions.ShowIn3D;
            ChartData.ChartType = ChartOptions.ChartType;
            AssignAlternatingColor();
        }

        private void AssignAlternatingColor()
        {
            if (!ChartOptions.AssignAlternatingColors)
            {
                return;
            }
            int i = 0;
            foreach (DataPoint point in ChartData.Points)
            {
                // Even positions (0, 2, ...) get light sky blue and odd positions get orange. With
                // the option off, points keep the colors they already have.
                if( (i%2)==1)
                {
                    point.Color = Color.Orange;
                }
                else
                {
                    point.Color = Color.LightSkyBlue;
                }
                ++i;
            }

           
        }
    }
}
