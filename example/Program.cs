/*
 * Drives the grid calibration plug-in end to end. It tags five cells and checks the Guid with the
 * manager. It then creates a calibration over those cells, sets the file name and grid type from
 * args[0] and args[1], exports, prints the results and shows the edit controls in a window.
 */
using System;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView;

namespace IntegratedVision
{
	static class Program
	{
		static void Main(string[] args)
		{
			EasyBuilderSystem system = new EasyBuilderSystem();
			string[] tags = { "FileName", "FullName", "Export", "GridType", "Calibration" };
			for (int row = 0; row < 5; row++)
				system.SetCell(new CvsCellLocation(row, 0), tags[row], row == 1 ? "/cal/" + args[0] : null);

			GarveRixMgr mgr = new GarveRixMgr { EZSystem = system };
			Console.WriteLine("{0}, {1}, {2}", mgr.BrowseName, mgr.DisplayName, mgr.GetSnippet());
			Guid guid = new Guid(args.Length > 2 ? args[2] : "178AFFDB-83AE-41a2-9A87-B8C77AD8E71F");
			if (!mgr.IsSupportedCalibration(guid))
			{
				Console.WriteLine("Not supported: {0}", guid);
				return;
			}

			// First defaults to R0C0, so the range spans rows 0 to 4 of column 0, exactly the five
			// tagged cells.
			EasyBuilderCalibration calibration = mgr.CreateCalibration(new CvsCellRange { Last = new CvsCellLocation(4, 0) }, guid);
			IGarveRix garveRix = (IGarveRix)calibration;
			garveRix.CalFileName = args[0];
			garveRix.GridType = int.Parse(args[1]);
			garveRix.DoExport();
			Console.WriteLine("{0}, {1}, {2}, pressed {3}, result {4}",
				garveRix.GridType, garveRix.CalFileName, garveRix.CalFullName, system.InSight.Clicked, garveRix.CalibrateGridLocation);

			Form form = new Form { Text = calibration.DisplayName };
			form.Controls.AddRange(calibration.GetEditControls().ToArray());
			// Blocks until the window closes; the calibration is disposed only after that.
			Application.Run(form);
			calibration.Dispose();
		}
	}
}
