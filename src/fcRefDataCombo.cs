/*
 * A drop-down list combo box whose items come from one of four reference lists, chosen by
 * DataValueOption. Setting that property clears the items and refills them from the matching list.
 * The typed properties cast SelectedItem to one reference type, so each should only be read when
 * the combo holds that kind of list. Grads and Meters read and set the selection by position and
 * treat index 1 as true.
 */
using System.Windows.Forms;

namespace FaceProfiler
{
    public class fcRefDataCombo : System.Windows.Forms.ComboBox
    {
        public enum DataValueDisplayType 
        { 
            AngleUnit, 
            CameraResolution, 
            DistanceUnit,
            ReportFormat
        };

        private DataValueDisplayType m_DataValueDisplayFormat;

        public fcRefDataCombo()
            : base()
        {
            // DropDownList allows no free text, so SelectedItem can only be a loaded item or null.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public DataValueDisplayType DataValueOption
        {
            get
            {
                return m_DataValueDisplayFormat;
            }
            set
            {
                m_DataValueDisplayFormat = value;
                // Every set reloads the items, even with the same value, which clears the current
                // selection.
                LoadDisplayOptions();
            }
        }

        private void LoadDisplayOptions()
        {
            this.Items.Clear();
            switch (m_DataValueDisplayFormat)
            {
                case DataValueDisplayType.AngleUnit:
                    {
                        foreach (ReferenceData.UnitAngleType t in Globals.Reference.AngleUnits)
                            this.Items.Add(t);
                        break;
                    }

                case DataValueDisplayType.CameraResolution:
                    {
                        foreach (ReferenceData.CameraResolutionType s in Globals.Reference.CameraResolutions)
                            this.Items.Add(s);
                        break;
                    }

                case DataValueDisplayType.DistanceUnit:
                    {
                        foreach (ReferenceData.UnitDistanceType u in Globals.Reference.DistanceUnits)
                            this.Items.Add(u);
                        break;
                    }

                case DataValueDisplayType.ReportFormat:
                    {
                        foreach (ReferenceData.ReportFormatType r in Globals.Reference.ReportFormatTypes)
                            this.Items.Add(r);
                        break;
                    }
                // Any other value leaves the list empty after the clear.
                default:
                    break;

            }
        }

        public ReferenceData.UnitAngleType UnitAngleType
        {
            get
            {
                // The cast throws InvalidCastException if the combo was loaded with a different
                // reference list.
                return (ReferenceData.UnitAngleType)this.SelectedItem;
            }
            set
            {
                this.SelectedItem = value;
            }
        }

        /// <summary>
        /// True only when the second entry of the angle-unit list is selected, so it depends on the
        /// order of AngleUnits. Setting true needs at least two items and false at least one, or
        /// the SelectedIndex setter throws.
        /// </summary>
        public bool Grads
        {
            get
            {
                if (this.SelectedIndex == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                this.SelectedIndex = value ? 1 : 0;
            }
        }

        public ReferenceData.CameraResolutionType CameraResolutionType
        {
            get
            {
                return (ReferenceData.CameraResolutionType)this.SelectedItem;
            }
            set
            {
                this.SelectedItem = value;
            }
        }

        public ReferenceData.UnitDistanceType UnitDistanceType
        {
            get
            {
                return (ReferenceData.UnitDistanceType)this.SelectedItem;
            }
            set
            {
                this.SelectedItem = value;
            }
        }

        /// <summary>
        /// Same positional rule as Grads, applied to the distance-unit list: index 1 means true and
        /// index 0 means false.
        /// </summary>
        public bool Meters
        {
            get
            {
                if (this.SelectedIndex == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                this.SelectedIndex = value ? 1 : 0;
            }
        }

        public ReferenceData.ReportFormatType ReportType
        {
            get
            {
                // An empty list returns the type's default instead of casting; a filled list with
                // nothing selected still goes through the cast.
                if (this.Items.Count == 0)
                    return default(ReferenceData.ReportFormatType);
                else
                    return (ReferenceData.ReportFormatType)this.SelectedItem;
            }
            set
            {
                this.SelectedItem = value;
            }
        }


    }
}
