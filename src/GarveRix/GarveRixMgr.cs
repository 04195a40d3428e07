using System;
using System.Resources;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.EZBuilderView;
using Cognex.InSight.EZBuilderView.CalibrationMethods;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.CalibrateGrid;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace IntegratedVision
{
    public class GarveRixMgr : GridCalibrationMgr
    {
        #region Abstract Base Class implementation
        /// <summary>
        /// This is the string that identifies this calibration in the 
        /// CalibrationEditor and other places in the user interface.
        /// </summary>
        public override string BrowseName { get; } = "DRAVEVIO Grid";

        /// <summary>
        /// This is the string that identifies this calibration in the 
        /// vision tool's property editor or cell reference.
        /// </summary>
        public override string DisplayName { get; } = Strings.Grid;

        /// <summary>
        /// Return a Boolean indicating whether this calibration is supported 
        /// by checking its Guid.
        /// </summary>
        public override bool IsSupportedCalibration(Guid guid)
        {
            // This manager claims only this exact Guid and returns false for any other.
            return guid.Equals(new Guid("178AFFDB-83AE-41a2-9A87-B8C77AD8E71F"));
        }

        /// <summary>
        /// Return the snippet that identifies the ui to the task controls.
        /// </summary>
        public override string GetSnippet()
        {
            // The snippet must contain cells tagged FileName, FullName, Export and GridType,
            // because GarveRix looks up those tags.
            return SnippetFile;
        }

        /// <summary>
        /// Called by the EasyBuilder framework to instantiate a new calibration of this type.
        /// </summary>
        public override EasyBuilderCalibration CreateCalibration(CvsCellRange cellRange, Guid guid)
        {
            // The manager's EZSystem is passed on, so the calibration and its edit control use the
            // same system.
            return new GarveRix(EZSystem, cellRange, guid);
        }
        #endregion Abstract Base Class implementation

        #region Snippet and UI

        private bool UseBackwardsCompatibleSnippet
        {
            get
            {
                return false;
            }
        }

        private string SnippetFile
        {
            get { return "EasyBuilder\\GarveRix.cxd"; }
        }
        #endregion Snippet and UI

    }
}
