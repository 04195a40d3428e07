// Stand-in for the In-Sight EasyBuilder host: the members the plug-in calls, on a spreadsheet of tagged cells.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView;

namespace Cognex.InSight
{
	public struct CvsCellLocation
	{
		public static readonly CvsCellLocation Invalid = new CvsCellLocation(-1, -1);
		public readonly int Row, Column;

		public CvsCellLocation(int row, int column)
		{
			Row = row;
			Column = column;
		}

		public override string ToString() { return "R" + Row + "C" + Column; }
	}

	public struct CvsCellRange
	{
		public CvsCellLocation First, Last;
	}
}

namespace Cognex.InSight.Controls.Display
{
	public class CvsInSight
	{
		public CvsCellLocation Clicked = CvsCellLocation.Invalid;

		public void ClickButton(CvsCellLocation location) { Clicked = location; }
	}
}

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
	public enum CvsCalibrationState { Setup, Finish }
}

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	public class EasyBuilderSystem
	{
		internal Dictionary<CvsCellLocation, string> Tags = new Dictionary<CvsCellLocation, string>();
		private Dictionary<CvsCellLocation, object> values = new Dictionary<CvsCellLocation, object>();

		public CvsInSight InSight = new CvsInSight();

		public void SetCell(CvsCellLocation location, string tag, object value)
		{
			Tags[location] = tag;
			values[location] = value;
		}

		public string GetCellString(CvsCellLocation location) { return Convert.ToString(values[location]); }
		public string GetCellEditString(CvsCellLocation location) { return GetCellString(location); }
		public void SetCellEditString(CvsCellLocation location, string value) { values[location] = value; }
		public int GetCellEditInt(CvsCellLocation location) { return Convert.ToInt32(values[location]); }
		public void SetCellEditInt(CvsCellLocation location, int value) { values[location] = value; }
	}
}

namespace Cognex.InSight.EZBuilderView
{
	public abstract class EasyBuilderCalibration
	{
		protected EasyBuilderSystem mEasyBuilderSystem;
		private CvsCellRange cellRange;

		protected EasyBuilderCalibration(EasyBuilderSystem easyBuilderSystem, CvsCellRange cellRange, Guid guid)
		{
			mEasyBuilderSystem = easyBuilderSystem;
			this.cellRange = cellRange;
		}

		public abstract string DisplayName { get; }
		public abstract string BrowseName { get; }
		public abstract List<Control> GetEditControls();
		public virtual void Dispose() { }

		protected CvsCellLocation FindTaggedLocation(string tag)
		{
			foreach (KeyValuePair<CvsCellLocation, string> cell in mEasyBuilderSystem.Tags)
				if (cell.Value == tag && cellRange.First.Row <= cell.Key.Row && cell.Key.Row <= cellRange.Last.Row
					&& cellRange.First.Column <= cell.Key.Column && cell.Key.Column <= cellRange.Last.Column)
					return cell.Key;
			return CvsCellLocation.Invalid;
		}
	}
}

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
	public abstract class GridCalibration : EasyBuilderCalibration
	{
		protected GridCalibration(EasyBuilderSystem easyBuilderSystem, CvsCellRange cellRange, Guid guid)
			: base(easyBuilderSystem, cellRange, guid) { }

		public CvsCellLocation OutputCalibrationLocation { get { return FindTaggedLocation("Calibration"); } }
	}

	public abstract class GridCalibrationMgr
	{
		public EasyBuilderSystem EZSystem { get; set; }
		public abstract string BrowseName { get; }
		public abstract string DisplayName { get; }
		public abstract bool IsSupportedCalibration(Guid guid);
		public abstract string GetSnippet();
		public abstract EasyBuilderCalibration CreateCalibration(CvsCellRange cellRange, Guid guid);
	}
}
