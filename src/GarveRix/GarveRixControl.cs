/*
 * Edit panel for a grid calibration that forwards each change of grid type or file name straight
 * into the IGarveRix set through CalibrationMethod, then shows the resulting full name.
 * CalibrationMethod must be set before any edit, and EZSystem before Calibrated is read, since
 * both are dereferenced unchecked.
 */
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.CalibrateGrid;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace IntegratedVision
{
	public class GarveRixControl : UserControl
	{
		private IGarveRix calibrationMethod;
		private CvsCalibrationState step;
		private NumericUpDown gridType = new NumericUpDown();
		private TextBox fileName = new TextBox();
		private Label fullName = new Label { AutoSize = true };
		private Button export = new Button { Text = "Export" };
		private Label stepLabel = new Label();

		public GarveRixControl()
		{
			Dock = DockStyle.Fill;
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			panel.Controls.AddRange(new Control[] { new Label { Text = "Grid type" }, gridType, new Label { Text = "File name" }, fileName, fullName, export, stepLabel });
			Controls.Add(panel);
			gridType.ValueChanged += delegate { calibrationMethod.GridType = (int)gridType.Value; };
			fileName.TextChanged += delegate { calibrationMethod.CalFileName = fileName.Text; fullName.Text = calibrationMethod.CalFullName; };
			export.Click += delegate { calibrationMethod.DoExport(); };
			Step = step;
		}

		public EasyBuilderSystem EZSystem { get; set; }

		public IGarveRix CalibrationMethod
		{
			get { return calibrationMethod; }
			set
			{
				// Assigned first because setting the two controls below fires their change
				// handlers, which write into calibrationMethod.
				calibrationMethod = value;
				// The NumericUpDown keeps its default 0 to 100 range, so a grid type outside it
				// throws here.
				gridType.Value = value.GridType;
				fileName.Text = value.CalFileName;
			}
		}

		public bool Calibrated
		{
			get { return EZSystem.GetCellString(calibrationMethod.CalibrateGridLocation) != ""; }
		}

		public CvsCalibrationState Step
		{
			get { return step; }
			set { stepLabel.Text = (step = value).ToString(); }
		}
	}
}
