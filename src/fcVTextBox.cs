/*
 * A TextBox that checks its text against a rule chosen by ValidationType and reads and writes
 * numbers in the Globals.USA format. Valid() applies the rule and paints the box red on failure;
 * entering or clicking the box paints it white again and selects all text, so typing replaces the
 * old entry. ValueAsDouble and ValueAsWholeNumber convert between the text and numbers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace FaceProfiler
{
    public class fcVTextBox : TextBox
    {
        public enum Vtype
        {
            Name,
            Note,
            Number,
            LTzero,
            GTzero,
            GEzero,
            AZ,
            INC,
            SD,
            HD,
            VD,
            /// <summary>
            /// An alias carrying the same value as VD, so a box set to NZRint is checked by the VD
            /// case and must hold a whole number.
            /// </summary>
            NZRint = VD
        }

        Vtype MyVtype;
        public fcVTextBox()
        {
            // MouseClick is handled as well because clicking inside a box that already has focus
            // raises no Enter.
            this.Enter += new System.EventHandler(GotTheFocus);
            this.MouseClick += new MouseEventHandler(HandleMouseClick);
        }

        private void HandleMouseClick(object sender, MouseEventArgs e)
        {
            this.BackColor = Color.White;
            this.SelectAll();
        }

        private void GotTheFocus(object sender, System.EventArgs e)
        {
            this.BackColor = Color.White;
            this.SelectAll();
        }

        /// <summary>
        /// Has an event handler signature so it can be attached to an event; it only restores the
        /// color.
        /// </summary>
        public void ClearTextBox(object sender, System.EventArgs e)
        {
            this.BackColor = Color.White;
        }

        public Vtype ValidationType
        {
            get {
                return MyVtype;
            }
            set {
                MyVtype = value;
            }
        }

        /// <summary>
        /// Only sets red, never white; white comes back through the focus and click handlers or
        /// ValueAsWholeNumber.
        /// </summary>
        public bool Valid()
        {
            if (IsValid()) {
                return true;
            }
            this.BackColor = Color.Red;
            return false;
        }

        public double ValueAsDouble
        {
            get {
                if ((ValidationType == Vtype.Name) || (ValidationType == Vtype.Note)) {
                    return 0.0;
                }
                // Text that fails its rule or does not parse reads as 0.0, so a bad entry and a
                // real zero look the same unless Valid() is checked first. The text is read in the
                // Globals.USA format that the setter writes.
                if (IsValid() & IsNumeric(this.Text)) {
                    try {
                        return Convert.ToDouble(this.Text, Globals.USA);
                    } catch {
                    }
                }
                return 0.0;
            }
            set {
                try {
                    // Rounds to two decimals, so 3.14159 shows as "3.14"; the color is left as it
                    // is.
                    this.Text = value.ToString("0.00", Globals.USA);
                } catch {
                }
            }
        }

        /// <summary>
        /// Write-only. Name and Note boxes are emptied instead of given a number.
        /// </summary>
        public double ValueAsWholeNumber
        {
            set {
                if ((ValidationType == Vtype.Name) || (ValidationType == Vtype.Note)) {
                    this.Text = "";
                    return;
                }
                // No decimals and no group separators: 12.6 gives "13", and 0 gives "0".
                this.Text = value.ToString("###0", Globals.USA);
                if (IsValid()) {
                    this.BackColor = Color.White;
                }
            }
        }

        bool IsValid()
        {
            // Read-only and hidden boxes always pass, so they never block a form's validation.
            if (this.ReadOnly) {
                return true;
            }

            char[] invalidNameCharacters = { '&', '.', '\\', '/', '"', ' ' };
            double testDouble = 0.0;
            if (!this.Visible)
                return true;

            switch (ValidationType) {
                case Vtype.Name:
                    if (string.IsNullOrEmpty(this.Text)) {
                        return false;
                    } else if (this.Text.IndexOfAny(invalidNameCharacters) >= 0) {
                        // Shows this warning on every failing check, alongside the red color that
                        // Valid() sets.
                        MessageBox.Show(Strings.ERR_NAMECHARACTERS, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    } else {
                        return true;
                    }

                case Vtype.Number:
                    if (IsNumeric(this.Text)) {
                        testDouble = Convert.ToDouble(this.Text, Globals.USA);
                        return true;
                    } else {
                        return false;
                    }

                case Vtype.GEzero:
                    if (IsNumeric(this.Text)) {
                        testDouble = Convert.ToDouble(this.Text, Globals.USA);
                        return testDouble >= 0.0;
                    } else {
                        return false;
                    }

                case Vtype.GTzero:
                    if (IsNumeric(this.Text)) {
                        testDouble = Convert.ToDouble(this.Text, Globals.USA);
                        return testDouble > 0.0;
                    } else {
                        return false;
                    }

                case Vtype.LTzero:
                    if (IsNumeric(this.Text)) {
                        testDouble = Convert.ToDouble(this.Text, Globals.USA);
                        return testDouble < 0.0;
                    } else {
                        return false;
                    }

                case Vtype.AZ:
                    if (IsNumeric(this.Text)) {
                        testDouble = Convert.ToDouble(this.Text, Globals.USA);
                        // AZ accepts both of its bounds, while INC below rejects the values of
                        // Trig.GetMinus90 and Trig.Get90 themselves.
                        return !((testDouble < 0) | (testDouble > Trig.Get360()));
                    } else {
                        return false;
                    }

                case Vtype.INC:
                    if (IsNumeric(this.Text)) {
                        testDouble = Convert.ToDouble(this.Text, Globals.USA);
                        return !((testDouble <= Trig.GetMinus90()) | (testDouble >= Trig.Get90()));
                    } else {
                        return false;
                    }

                case Vtype.SD:
                case Vtype.HD:
                    if (IsNumeric(this.Text)) {
                        testDouble = Convert.ToDouble(this.Text, Globals.USA);
                        return testDouble >= 0.0;
                    } else {
                        return false;
                    }

                case Vtype.Note:
                    return true;

                case Vtype.VD:
                    if (IsNumeric(this.Text)) {
                        testDouble = Convert.ToDouble(this.Text, Globals.USA);
                        // Any whole number passes, including zero and negatives: 5 and -3 pass,
                        // 5.5 fails.
                        return testDouble == Math.Floor(testDouble);
                    } else {
                        return false;
                    }

                // Every named Vtype has a case above, so this is reached only by a value cast to
                // Vtype from outside the enum.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Parses with Globals.USA, the format the box writes. Null or empty text counts as not
        /// numeric.
        /// </summary>
        bool IsNumeric(string text)
        {
            try {
                double.Parse(text, Globals.USA);
                return true;
            } catch {
                return false;
            }
        }
    }
}
