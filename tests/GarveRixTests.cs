/*
 * Checks the grid calibration plug-in against a fresh five-row sheet for each test, tagged
 * FileName, FullName, Export, GridType and Calibration down column 0. The tests cover the
 * manager's names and Guid check, that calibrations use only tagged cells inside their range, and
 * that the edit control is cached until disposed.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display.CalibrateGrid;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView;
using Xunit;

namespace IntegratedVision
{
	public class GarveRixTests
	{
		private Guid guid = new Guid("178AFFDB-83AE-41a2-9A87-B8C77AD8E71F");
		private EasyBuilderSystem system = new EasyBuilderSystem();
		private GarveRixMgr mgr = new GarveRixMgr();

		public GarveRixTests()
		{
			string[] tags = { "FileName", "FullName", "Export", "GridType", "Calibration" };
			for (int row = 0; row < 5; row++)
				system.SetCell(Cell(row), tags[row], null);
			mgr.EZSystem = system;
		}

		private static CvsCellLocation Cell(int row) { return new CvsCellLocation(row, 0); }

		private EasyBuilderCalibration Create(int first)
		{
			// The range spans five rows starting at first, e.g. Create(5) covers rows 5 to 9.
			return mgr.CreateCalibration(new CvsCellRange { First = Cell(first), Last = Cell(first + 4) }, guid);
		}

		[Fact]
		public void ManagerIdentifiesItsCalibration()
		{
			Assert.Equal("DRAVEVIO Grid", mgr.BrowseName);
			Assert.Equal("Grid", mgr.DisplayName);
			Assert.Equal("EasyBuilder\\GarveRix.cxd", mgr.GetSnippet());
			Assert.True(mgr.IsSupportedCalibration(guid));
			Assert.False(mgr.IsSupportedCalibration(Guid.NewGuid()));
		}

		[Fact]
		public void CalibrationBindsOnlyTaggedCellsOfItsRange()
		{
			system.SetCell(Cell(5), "Export", null);
			IGarveRix calibration = (IGarveRix)Create(5);
			calibration.DoExport();
			calibration.GridType = 3;
			Assert.Equal(Cell(5), system.InSight.Clicked);
			// No GridType tag lies in rows 5 to 9, so row 3 stays null, which GetCellEditInt reads
			// as 0.
			Assert.Equal(0, system.GetCellEditInt(Cell(3)));
		}

		[Fact]
		public void CallingCodeReadsAndWritesTheTaggedCells()
		{
			IGarveRix calibration = (IGarveRix)Create(0);
			// Writes the FullName cell directly; CalFullName is expected to return exactly this
			// text.
			system.SetCellEditString(Cell(1), "/cal/grid.cal");
			calibration.GridType = 2;
			calibration.CalFileName = "grid.cal";
			calibration.DoExport();
			Assert.Equal(2, system.GetCellEditInt(Cell(3)));
			Assert.Equal(2, calibration.GridType);
			Assert.Equal("grid.cal", system.GetCellString(Cell(0)));
			Assert.Equal("grid.cal", calibration.CalFileName);
			Assert.Equal("/cal/grid.cal", calibration.CalFullName);
			Assert.Equal(Cell(2), system.InSight.Clicked);
			Assert.Equal(Cell(4), calibration.CalibrateGridLocation);
		}

		[Fact]
		public void EditControlIsKeptUntilDisposed()
		{
			EasyBuilderCalibration calibration = Create(0);
			GarveRixControl control = (GarveRixControl)calibration.GetEditControls().Single();
			Assert.Equal(CvsCalibrationState.Setup, control.Step);
			// Filling the Calibration cell makes the next GetEditControls call return the same
			// control with its step at Finish.
			system.SetCellEditString(Cell(4), "calibrated");
			Assert.Same(control, calibration.GetEditControls().Single());
			Assert.Equal(CvsCalibrationState.Finish, control.Step);
			// Controls[0] is the control's layout panel; changing its NumericUpDown writes through
			// to the GridType cell in row 3.
			control.Controls[0].Controls.OfType<NumericUpDown>().Single().Value = 4;
			Assert.Equal(4, system.GetCellEditInt(Cell(3)));
			control.Dispose();
			GarveRixControl second = (GarveRixControl)calibration.GetEditControls().Single();
			Assert.NotSame(control, second);
			calibration.Dispose();
			Assert.True(second.IsDisposed);
		}
	}
}
