/*
 * A grid calibration for EasyBuilder that lets outside code reach its spreadsheet cells through
 * IGarveRix. The constructor resolves four tagged cell locations once, and each interface member
 * reads, writes or clicks one of those cells through mEasyBuilderSystem. GetEditControls creates
 * the editor control lazily and caches it. Both Dispose and the control's own Disposed event
 * detach the handler and clear the cache, so the next call builds a new control.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.EZBuilderView;
using Cognex.InSight.EZBuilderView.CalibrationMethods;
using Cognex.InSight.Controls.Display.CalibrateGrid;
using Cognex.InSight.Controls.Display.EZBuilder;

// IGarveRix is an interface that can be used by calling code
// that needs to get and set properties in the downstream vision tool.
// External code cannot access a class directly that was instantiated
// by EasyBuilder.
public interface IGarveRix
{
    CvsCellLocation CalibrateGridLocation { get; }
    int GridType { get; set; }
    void DoExport();
    string CalFullName { get; }
    string CalFileName { get; set; }
}

namespace IntegratedVision
{
	public class GarveRix : GridCalibration, IGarveRix
	{
		public override string DisplayName { get { return Strings.Grid; } }
		public override string BrowseName { get; } = "DRAVEVIO Grid";

		#region Edit Controls

        private GarveRixControl calibrationControl;
        /// <summary>
        /// Each location starts as Invalid and is set once by the constructor through
        /// FindTaggedLocation with the matching tag name.
        /// </summary>
        private CvsCellLocation calFileNameLocation = CvsCellLocation.Invalid;
        private CvsCellLocation calFullNameLocation = CvsCellLocation.Invalid;
        private CvsCellLocation exportLocation = CvsCellLocation.Invalid;
        private CvsCellLocation gridTypeLocation = CvsCellLocation.Invalid;

        internal GarveRix(EasyBuilderSystem easyBuilderSystem,
            CvsCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            calFileNameLocation = FindTaggedLocation("FileName");
            calFullNameLocation= FindTaggedLocation("FullName");
            exportLocation= FindTaggedLocation("Export");
            gridTypeLocation = FindTaggedLocation("GridType");
        }
    
        public override List<Control> GetEditControls()
		{
			List<Control> retVal = new List<Control>();
			// The control is built once and reused across calls; it is rebuilt only after Dispose
			// or its Disposed event has cleared the field.
			if (calibrationControl == null)
			{				
				calibrationControl = new GarveRixControl { EZSystem = mEasyBuilderSystem, CalibrationMethod = this };
			    calibrationControl.Disposed += calibrationControl_Disposed;
			}

			// Every call with Calibrated true moves the control to the Finish step, so an already
			// calibrated grid reopens at its final step.
			if (calibrationControl.Calibrated)
				calibrationControl.Step = CvsCalibrationState.Finish;

            retVal.Add(calibrationControl);
            return retVal;
		}

        // !Important: dispose the calibration resources before the system closes.
        public override void Dispose()
        {
            // The handler is detached before the control is disposed, so this explicit disposal
            // does not also run calibrationControl_Disposed.
            base.Dispose();
            if (calibrationControl != null)
            {
                calibrationControl.Disposed -= calibrationControl_Disposed;
                calibrationControl.Dispose();
                calibrationControl = null;
            }
        }

        //!Important: calibrationControl can be destroyed internally by the runtime, this will cause memory leak.
        // In this case, we release the memory to avoid any memory leak.
        private void calibrationControl_Disposed(object sender, EventArgs e)
		{
			// The control is already disposed here, so only the handler and the cached reference
			// are cleared; the next GetEditControls call creates a fresh control.
			if (calibrationControl != null)
			{
				calibrationControl.Disposed -= calibrationControl_Disposed;
				calibrationControl = null;
			}
		}
		#endregion

		#region IGarveRix Members
        CvsCellLocation IGarveRix.CalibrateGridLocation
        {
            // Returns the base class's output calibration cell, not one of the tagged locations
            // found in the constructor.
            get { return OutputCalibrationLocation; }
        }

        int IGarveRix.GridType
        {
            // Uses the cell's edit-value accessors, while CalFullName reads the plain cell string
            // without a setter.
            get { return mEasyBuilderSystem.GetCellEditInt(gridTypeLocation); }
            set { mEasyBuilderSystem.SetCellEditInt(gridTypeLocation, value); }
        }

        void IGarveRix.DoExport()
        {
            // Acts as a click on the export button cell; nothing about the export's outcome is
            // returned.
            mEasyBuilderSystem.InSight.ClickButton(exportLocation);
        }

        string IGarveRix.CalFullName
        {
            get { return mEasyBuilderSystem.GetCellString(calFullNameLocation); }
        }

        string IGarveRix.CalFileName
        {
             get { return mEasyBuilderSystem.GetCellEditString(calFileNameLocation); }
             set { mEasyBuilderSystem.SetCellEditString(calFileNameLocation, value); }
        }
        #endregion
    }
}
