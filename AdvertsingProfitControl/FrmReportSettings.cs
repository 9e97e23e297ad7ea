/*
 * A settings window that writes each report option to Settings.Default and saves it as soon as its
 * control changes: front and back page font sizes, report width and height with their units, and
 * the paper kind. Sizes are kept as strings made of a number and a unit suffix ("px", "%", "in" or
 * "cm"). When the form loads, it detaches the ValueChanged handlers, splits the stored strings
 * with ParseSetting, and uses them to set the radio buttons and the numeric boxes. It then
 * reattaches the handlers and fills the paper list from PaperKind. Each of the two unit radio
 * groups calls its Set…NumericUpDowns method, which resets that page's ranges, default sizes and
 * hint label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using AdvertsingProfitControl.Properties;
using System.Drawing.Printing;
using System.Globalization;

namespace AdvertsingProfitControl
{
    public partial class FrmReportSettings : Form
    {
        public FrmReportSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the value from the front page font size NumericUpDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateFrontPageFontSize(object sender, EventArgs e)
        {
            // Stored with a "px" suffix that the Load handler strips again.
            Settings.Default.ApcFontSize = apcFontSizeNumericUpDown.Value + "px";
            // Save runs after every single change, so each edit is kept at once rather than when
            // the form closes.
            Settings.Default.Save();
        }


        /// <summary>
        /// Saves the value from the back page font size NumericUpDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateBackPageFontSize(object sender, EventArgs e)
        {
            // As with the front page, "px" is appended.
            Settings.Default.WicFontSize = wicFontSizeNumericUpdown.Value + "px";
            Settings.Default.Save();
        }


        /// <summary>
        /// Saves the value from the front page report width NumericUpDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateApcReportWidth(object sender, EventArgs e)
        {
            // The suffix follows the checked radio button, with centimetres taken when neither of
            // the other two is checked. With 27.94 and centimetres checked this stores "27.94cm",
            // with a '.' in any culture, which ParseSetting splits back.
            String unitType;
            if(apcPercentagesRadioButton.Checked)
            {
                unitType = "%";
            }
            else if(apcInchesRadioButton.Checked)
            {
                unitType = "in";
            } else
            {
                unitType = "cm";
            }

            Settings.Default.ApcReportWidth = apcReportWidthNumericUpDown.Value.ToString(CultureInfo.InvariantCulture) + unitType;
            Settings.Default.Save();
        }


        /// <summary>
        /// Saves the value from the front page report height NumericUpDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateApcReportHeight(object sender, EventArgs e)
        {
            String unitType;
            if (apcPercentagesRadioButton.Checked)
            {
                unitType = "%";
            }
            else if (apcInchesRadioButton.Checked)
            {
                unitType = "in";
            }
            else
            {
                unitType = "cm";
            }
            // This uses the same radio buttons as the width, so both stored strings carry the same
            // suffix; a value of 20.32 with centimetres checked saves "20.32cm".
            Settings.Default.ApcReportHeight = apcReportHeightNumericUpDown.Value.ToString(CultureInfo.InvariantCulture) + unitType;
            Settings.Default.Save();
        }

        /// <summary>
        /// Adjusts the maximum and minimum values for the NumericUpDowns in the front page report section
        /// using the selected unit type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApcRadioButtonChecked(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button losing its check and for the one gaining
            // it; returning on the unchecked one means the ranges are reset once per switch, for
            // the new unit only.
            if (!((RadioButton)sender).Checked)
                return;

            // The sender is passed on as is, and SetApcNumericUpDowns identifies it by its Name.
            SetApcNumericUpDowns((Control)sender);
        }

        private void FrmReportSettings_Load(object sender, EventArgs e)
        {
            // Handlers come off first so that filling the boxes below, including the defaults that
            // SetApcNumericUpDowns and SetWicNumericUpDowns assign, is not saved back over the
            // stored settings.
            apcFontSizeNumericUpDown.ValueChanged -= UpdateFrontPageFontSize;
            wicFontSizeNumericUpdown.ValueChanged -= UpdateBackPageFontSize;

            apcReportWidthNumericUpDown.ValueChanged -= UpdateApcReportWidth;
            apcReportHeightNumericUpDown.ValueChanged -= UpdateApcReportHeight;

            wicReportWidthNumericUpDown.ValueChanged -= UpdateWicReportWidth;
            wicReportHeightNumericUpDown.ValueChanged -= UpdateWicHeight;

            // A stored "14px" becomes "14" for the box; no save follows because its handler is
            // detached.
            apcFontSizeNumericUpDown.Text = Settings.Default.ApcFontSize.Replace("px", "");
            wicFontSizeNumericUpdown.Text = Settings.Default.WicFontSize.Replace("px", "");

            // These may check a radio button, whose CheckedChanged handler stays attached and runs
            // the matching Set…NumericUpDowns; only the ValueChanged handlers are off.
            LoadApcSettings();
            LoadWicSettings();

            // Handlers are reattached only once every box holds its stored value, so from here on
            // each change is saved.
            apcFontSizeNumericUpDown.ValueChanged += UpdateFrontPageFontSize;
            wicFontSizeNumericUpdown.ValueChanged += UpdateBackPageFontSize;

            wicReportWidthNumericUpDown.ValueChanged += UpdateWicReportWidth;
            wicReportHeightNumericUpDown.ValueChanged += UpdateWicHeight;

            apcReportWidthNumericUpDown.ValueChanged += UpdateApcReportWidth;
            apcReportHeightNumericUpDown.ValueChanged += UpdateApcReportHeight;

            /*
             * Retrieve the possible Paper Kinds and set the currently saved one as the selected one
             */
            List<String> paperSizes = Enum.GetNames(typeof(PaperKind)).ToList();
            // Enum.GetNames yields the name of every PaperKind member; "Custom" is skipped, so it
            // is never offered or saved from this list.
            foreach(var paperSize in paperSizes)
            {
                if (paperSize == "Custom")
                    continue;
                paperKindComboBox.Items.Add(paperSize);
            }

            // Contains compares whole strings, so only a stored name that matches a listed name
            // exactly is restored.
            if(paperKindComboBox.Items.Contains(Settings.Default.ReportPaperKind))
            {
                // FindString returns the first item that begins with the text, ignoring case.
                // SelectedIndexChanged is not detached, so assigning SelectedIndex runs
                // UpdatePaperKind and saves the selection at once.
                var index = paperKindComboBox.FindString(Settings.Default.ReportPaperKind);
                paperKindComboBox.SelectedIndex = index;

            } else
            {
                // The A4 fallback is saved back through UpdatePaperKind and replaces the stored
                // name that had no match.
                var index = paperKindComboBox.FindString(PaperKind.A4.ToString());
                paperKindComboBox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Restores the front page unit choice and its width and height from settings; called only
        /// from the Load handler while the size handlers are detached.
        /// </summary>
        private void LoadApcSettings()
        {
            //Get values from ApcReportWidth and set the NumericUpDown's value
            //based on these values
            string[] splitWidthValue = ParseSetting(Settings.Default.ApcReportWidth);

            //Set the correct RadioButton as Checked and properly setup the controls
            switch (splitWidthValue[1])
            {
                // A unit matching no case, such as an empty one, leaves the radio buttons and
                // ranges as they were.
                case "%":
                    apcPercentagesRadioButton.Checked = true;
                    // This must come before the width text is set, because SetApcNumericUpDowns
                    // overwrites both boxes with unit defaults (27.94 and 20.32 for centimetres);
                    // the stored value then replaces them.
                    SetApcNumericUpDowns(apcPercentagesRadioButton);
                    break;
                case "in":
                    apcInchesRadioButton.Checked = true;
                    SetApcNumericUpDowns(apcInchesRadioButton);
                    break;
                case "cm":
                    apcCentimetersRadioButton.Checked = true;
                    SetApcNumericUpDowns(apcCentimetersRadioButton);
                    break;
            }

            //Set the NumericUpDown's value to what's stored in Settings; the box reads the
            //current culture's decimal separator
            apcReportWidthNumericUpDown.Text = splitWidthValue[0].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            //Do the same for the ApcReportHeight
            splitWidthValue = ParseSetting(Settings.Default.ApcReportHeight);
            // The height takes the unit already chosen from the width string; its own suffix in
            // split[1] is not read.
            apcReportHeightNumericUpDown.Text = splitWidthValue[0].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        /// <summary>
        /// Same steps as LoadApcSettings, for the back page settings and controls.
        /// </summary>
        private void LoadWicSettings()
        {
            //Get values from WicReportWidth and set the NumericUpDown's value
            //based on these values
            string[] splitWidthValue = ParseSetting(Settings.Default.WicReportWidth);

            //Set the correct RadioButton as Checked and properly setup the controls
            switch (splitWidthValue[1])
            {
                case "%":
                    wicPercentageRadioButton.Checked = true;
                    SetWicNumericUpDowns(wicPercentageRadioButton);
                    break;
                case "in":
                    wicInchesRadioButton.Checked = true;
                    SetWicNumericUpDowns(wicInchesRadioButton);
                    break;
                case "cm":
                    wicCentimetersRadioButton.Checked = true;
                    SetWicNumericUpDowns(wicCentimetersRadioButton);
                    break;
            }

            //Set the NumericUpDown's value to what's stored in Settings
            wicReportWidthNumericUpDown.Text = splitWidthValue[0].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            //Do the same for the WicReportHeight
            splitWidthValue = ParseSetting(Settings.Default.WicReportHeight);
            wicReportHeightNumericUpDown.Text = splitWidthValue[0].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }


        /// <summary>
        /// Sets the front page range, default sizes and hint text for the unit of the given radio
        /// button, matched by Name; a control that matches none of the three changes nothing.
        /// </summary>
        private void SetApcNumericUpDowns(Control radioButton)
        {
            if (radioButton.Name == apcPercentagesRadioButton.Name)
            {
                // The other two are cleared so that only this button is checked when
                // UpdateApcReportWidth and UpdateApcReportHeight later pick a suffix.
                apcInchesRadioButton.Checked = false;
                apcCentimetersRadioButton.Checked = false;

                //Percentages
                apcReportWidthNumericUpDown.Minimum = 1M;
                // Limits are set before any value: assigning a Value outside Minimum..Maximum
                // throws, while changing a limit clamps the current Value into the new range.
                apcReportWidthNumericUpDown.Maximum = 100M;
                apcReportWidthNumericUpDown.Text = "100";

                apcReportHeightNumericUpDown.Minimum = 1M;
                apcReportHeightNumericUpDown.Maximum = 100M;
                apcReportHeightNumericUpDown.Text = "100";
                frontPageUnitDetails.Text = "Units set to percent of page size (1 to 100%)";
            }
            else if (radioButton.Name == apcInchesRadioButton.Name)
            {
                apcPercentagesRadioButton.Checked = false;
                apcCentimetersRadioButton.Checked = false;

                apcReportWidthNumericUpDown.Minimum = 1M;
                // Inch bounds are 1 to 25, with 11 wide by 8 high as the starting size.
                apcReportWidthNumericUpDown.Maximum = 25M;
                apcReportWidthNumericUpDown.Text = "11";

                apcReportHeightNumericUpDown.Minimum = 1M;
                apcReportHeightNumericUpDown.Maximum = 25M;
                apcReportHeightNumericUpDown.Text = "8";
                frontPageUnitDetails.Text = "Units set to inches (" + apcReportWidthNumericUpDown.Minimum + " to " + apcReportWidthNumericUpDown.Maximum + " inches)";
            }
            else if (radioButton.Name == apcCentimetersRadioButton.Name)
            {
                apcPercentagesRadioButton.Checked = false;
                apcInchesRadioButton.Checked = false;

                // The centimetre figures are the inch figures times 2.54: 1→2.54, 25→63.5,
                // 11→27.94, 8→20.32.
                apcReportWidthNumericUpDown.Minimum = 2.54M;
                apcReportWidthNumericUpDown.Maximum = 63.5M;
                // Assigning Value raises ValueChanged; once Load has reattached the handlers, this
                // saves the centimetre default at once with suffix "cm".
                apcReportWidthNumericUpDown.Value = 27.94M;

                apcReportHeightNumericUpDown.Minimum = 2.54M;
                apcReportHeightNumericUpDown.Maximum = 63.5M;
                apcReportHeightNumericUpDown.Value = 20.32M;
                frontPageUnitDetails.Text = "Units set to centimeters (" + apcReportWidthNumericUpDown.Minimum + " to " + apcReportWidthNumericUpDown.Maximum + " centimeters)";
            }
        }

        /// <summary>
        /// Works like SetApcNumericUpDowns for the back page, but the inch and centimetre defaults
        /// swap width and height: 8 by 11 inches, 20.32 by 27.94 centimetres.
        /// </summary>
        private void SetWicNumericUpDowns(Control radioButton)
        {
            if (radioButton.Name == wicPercentageRadioButton.Name)
            {
                wicInchesRadioButton.Checked = false;
                wicCentimetersRadioButton.Checked = false;

                //Percentages
                wicReportWidthNumericUpDown.Minimum = 1M;
                wicReportWidthNumericUpDown.Maximum = 100M;
                wicReportWidthNumericUpDown.Text = "100";

                wicReportHeightNumericUpDown.Minimum = 1M;
                wicReportHeightNumericUpDown.Maximum = 100M;
                wicReportHeightNumericUpDown.Text = "100";
                backPageUnitsDetailLabel.Text = "Units set to percent of page size (1 to 100%)";
            }
            else if (radioButton.Name == wicInchesRadioButton.Name)
            {
                wicPercentageRadioButton.Checked = false;
                wicCentimetersRadioButton.Checked = false;

                wicReportWidthNumericUpDown.Minimum = 1M;
                wicReportWidthNumericUpDown.Maximum = 25M;
                wicReportWidthNumericUpDown.Text = "8";

                wicReportHeightNumericUpDown.Minimum = 1M;
                wicReportHeightNumericUpDown.Maximum = 25M;
                wicReportHeightNumericUpDown.Text = "11";
                backPageUnitsDetailLabel.Text = "Units set to inches (" + wicReportWidthNumericUpDown.Minimum + " to " + wicReportWidthNumericUpDown.Maximum + " inches)";
            }
            else if (radioButton.Name == wicCentimetersRadioButton.Name)
            {
                wicPercentageRadioButton.Checked = false;
                wicInchesRadioButton.Checked = false;

                wicReportWidthNumericUpDown.Minimum = 2.54M;
                wicReportWidthNumericUpDown.Maximum = 63.5M;
                wicReportWidthNumericUpDown.Value = 20.32M;

                wicReportHeightNumericUpDown.Minimum = 2.54M;
                wicReportHeightNumericUpDown.Maximum = 63.5M;
                wicReportHeightNumericUpDown.Value = 27.94M;
                backPageUnitsDetailLabel.Text = "Units set to centimeters (" + wicReportWidthNumericUpDown.Minimum + " to " + wicReportWidthNumericUpDown.Maximum + " centimeters)";
            }
        }

        /// <summary>
        /// Splits a stored size into its number and its unit and always returns two strings.
        /// "27.94cm" gives digits 2 and 7, the first '.' kept, then 9 and 4, so the number is
        /// "27.94". The letters c and m go to the units, giving "cm". "100%" gives "100" and "%".
        /// </summary>
        private String[] ParseSetting(String setting)
        {
            String[] split = new string[2];

            bool hasDecimalPoint = false;
            bool hasFinished = false;

            StringBuilder number = new StringBuilder();
            StringBuilder units = new StringBuilder();

            foreach (var chr in setting)
            {
                // After the first non-digit that is not the first '.', later digits are dropped:
                // "1.2.3cm" gives "1.2" and "cm", because the second '.' sets hasFinished and the
                // 3 is skipped.
                if(Char.IsNumber(chr) && !hasFinished)
                {
                    number.Append(chr);

                } else
                {
                    if(Char.IsLetter(chr))
                    {
                        units.Append(chr);
                    }

                    // '%' is not a letter, so only this branch records it, and the loop ends right
                    // after it.
                    if(chr == '%')
                    {
                        //It's a percentage, break out of the loop so an exception won't be thrown
                        units.Append("%");
                        break;
                    }

                    if(chr == '.' && !hasDecimalPoint)
                    {
                        hasDecimalPoint = true;
                        number.Append('.');
                    } else
                    {
                        /*
                         * Stop when we have found a number already, so it won't add multiple ones at the end
                         * when the saved value is percentage. 99%% instead of 99%, for example
                         */
                        hasFinished = true;
                    }
                }
            }

            // An empty setting gives two empty strings, which the Load* switches match to no case.
            split[0] = number.ToString();
            split[1] = units.ToString();

            return split;
        }

        private void UpdateWicReportWidth(object sender, EventArgs e)
        {
            String unitType;
            if (wicPercentageRadioButton.Checked)
            {
                unitType = "%";
            }
            else if (wicInchesRadioButton.Checked)
            {
                unitType = "in";
            }
            else
            {
                unitType = "cm";
            }

            // Same suffix rule as the front page, from the back page radio buttons; 20.32 with
            // centimetres checked stores "20.32cm" with a '.' in any culture.
            Settings.Default.WicReportWidth = wicReportWidthNumericUpDown.Value.ToString(CultureInfo.InvariantCulture) + unitType;
            Settings.Default.Save();
        }

        private void UpdateWicHeight(object sender, EventArgs e)
        {
            String unitType;
            if (wicPercentageRadioButton.Checked)
            {
                unitType = "%";
            }
            else if (wicInchesRadioButton.Checked)
            {
                unitType = "in";
            }
            else
            {
                unitType = "cm";
            }

            // The height shares the width's radio buttons, so both back page strings end in the
            // same unit.
            Settings.Default.WicReportHeight = wicReportHeightNumericUpDown.Value.ToString(CultureInfo.InvariantCulture) + unitType;
            Settings.Default.Save();
        }


        private void WicRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // As on the front page, only the newly checked button goes on to reset the back page
            // ranges.
            if (!((RadioButton)sender).Checked)
                return;

            SetWicNumericUpDowns((Control)sender);
        }

        private void UpdatePaperKind(object sender, EventArgs e)
        {
            // The items were added as PaperKind names, and the DropDownList style allows only
            // listed entries, so the stored value is one of those names.
            Settings.Default.ReportPaperKind = paperKindComboBox.SelectedItem.ToString();
            Settings.Default.Save();
        }
    }
}
