/*
 * Turns a work item query result into a chart series that counts how many items hold each distinct
 * value of one field. CreateData must run first. It records the field name and fills a sorted
 * count map, which GetData later reads to build one labelled point per value. Points come out in
 * key order unless the options ask for sorting by count, largest first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views.ChartView.ChartData
{
	[Author("Example Author")]
	public class StringChartData
	{
		/// <summary>
		/// Keys are the values' ToString forms, so different values with the same text share one
		/// count, ordered by the default string comparer.
		/// </summary>
		private SortedDictionary<string,int> Map { get; set; }

		private string FieldName { get; set; }

		public StringChartData()
		{
			Map = new SortedDictionary<string, int>();
		}

		/// <summary>
		/// Counts how often each non-null value of the field occurs, keyed by its string form; null
		/// values, and items whose type lacks the field, are skipped. Calling again adds to the
		/// existing counts.
		/// </summary>
		public void CreateData(QueryResult result, string fieldName)
		{
			FieldName = fieldName;
			object fieldValue;
			foreach (WorkItem item in result.Result)
			{
				fieldValue = item.Fields.Contains(fieldName) ? item.Fields[fieldName].Value : null;
				if( fieldValue != null)
				{
					if( !Map.ContainsKey(fieldValue.ToString()))
					{
						Map.Add(fieldValue.ToString(), 1);
					}
					else
					{
						Map[fieldValue.ToString()] += 1;
					}
				}
			}
		}

		public Series GetData(ChartOptions options)
		{
			// The series takes the name of the field recorded by the most recent CreateData call.
			Series series = new Series(FieldName);
			series.BorderColor = System.Drawing.Color.Black;
			series.ChartType = options.ChartType;
			series["PieDrawingStyle"] = "Concave";
			series["PieLabelStyle"] = "Outside";


			List<DataPoint> points = new List<DataPoint>();
			foreach ( KeyValuePair<string, int>  mapping in Map)
			{
				// For a key "Active" counted 3 times, the axis label, X value, label and tooltip
				// all read "Active (3)", while Name keeps the bare key.
				string name = string.Format("{0} ({1})",mapping.Key, mapping.Value);
				DataPoint point = new DataPoint { AxisLabel = name, Name = mapping.Key };
				point.SetValueXY(name, mapping.Value);
				point.Label = name;
				point.ToolTip = name;
				points.Add(point);
			}

			if (options.SortByValueCount)
			{
				// List.Sort is not stable, so points with equal counts may lose their key order.
				points.Sort(new DataPointValueComparer());
			}

			foreach (DataPoint point in points)
			{
				series.Points.Add(point);
			}

			series.XValueType = ChartValueType.String;
			series.YValueType = ChartValueType.Int32;

			return series;
		}

		private class DataPointValueComparer : IComparer<DataPoint>
		{
			public int Compare(DataPoint x, DataPoint y)
			{
				// Negating the comparison puts larger counts first, so a count of 5 comes before a
				// count of 2.
				return x.YValues[0].CompareTo(y.YValues[0])*-1;
			}
		}


	}
}
