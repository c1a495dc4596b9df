/*
 * A WPF window that runs a set of numbered batch scripts. Some buttons run the firmware, tuning
 * and factory-reset scripts. Others pass a board serial number or one channel's gain to a script
 * as its argument. Each of the four channel gains is edited through a slider and a text box:
 * pressing Enter in the box moves the slider, and the slider's change handler stores the integer
 * value in a GainCHn field and writes it back to the box divided by ten. The serial script gets
 * the lspType prefix chosen in the combo box followed by the filtered serial text. Scripts are
 * started without waiting for them to exit.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

namespace DorveTor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// TuningName is the text of the selected combo box item, and lspType is the prefix built
        /// from it in comboBox_SelectionChanged; SerialString mirrors textBox.
        /// </summary>
        public string TuningName;
        public string lspType;
        public string SerialString;
        public string SetSerialArgument;
        public string SetCH1Argument;
        public string SetCH2Argument;
        public string SetCH3Argument;
        public string SetCH4Argument = "";

        /// <summary>
        /// These hold the slider values truncated to int and are written only by the slider
        /// handlers; the channel buttons send these values, not the text in the boxes.
        /// </summary>
        private int GainCH1, GainCH2, GainCH3, GainCH4;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("01.firmware.bat");
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("02.tuning.bat");
        }

        /// <summary>
        /// The box applies only when Enter is pressed.
        /// </summary>
        private void gain1box_KeyDown(object sender, KeyEventArgs e)
        {
            // Typing alone never moves the slider; only Return applies the box, so other keys
            // leave the slider and GainCH1 unchanged.
            if (e.Key == Key.Return)
            {
                double GainValue;
                // If parsing fails, GainValue stays 0, so unreadable text sets the slider to 0.
                // Parsing uses the current culture's decimal separator. Example: "1.5" becomes 15,
                // and "5" becomes 50, which is clamped to 30.
                Double.TryParse(gain1box.Text, out GainValue);
                GainValue = 10 * GainValue;
                if (GainValue > 30)
                    GainValue = 30;
                if (GainValue < -30)
                    GainValue = -30;
                slider.Value = GainValue;
            }
        }

        /// <summary>
        /// Works the same as gain1box_KeyDown, but for channel 2 and slider2.
        /// </summary>
        private void gain2box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                double GainValue;
                Double.TryParse(gain2box.Text, out GainValue);
                GainValue = 10 * GainValue;
                if (GainValue > 30)
                    GainValue = 30;
                if (GainValue < -30)
                    GainValue = -30;
                slider2.Value = GainValue;
            }
        }

        /// <summary>
        /// Works the same as gain1box_KeyDown, but for channel 3 and slider3.
        /// </summary>
        private void gain3box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                double GainValue;
                Double.TryParse(gain3box.Text, out GainValue);
                GainValue = 10 * GainValue;
                if (GainValue > 30)
                    GainValue = 30;
                if (GainValue < -30)
                    GainValue = -30;
                slider3.Value = GainValue;
            }
        }

        /// <summary>
        /// Works the same as gain1box_KeyDown, but for channel 4 and slider4.
        /// </summary>
        private void gain4box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                double GainValue;
                Double.TryParse(gain4box.Text, out GainValue);
                GainValue = 10 * GainValue;
                if (GainValue > 30)
                    GainValue = 30;
                if (GainValue < -30)
                    GainValue = -30;
                slider4.Value = GainValue;
            }
        }

        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            GainCH1 = (int)(slider.Value);
            // The value is truncated before it is divided, so a slider at 15.7 stores 15 in
            // GainCH1 and shows "1.5" in the box.
            double Value = (int)(slider.Value) / 10.0;
            gain1box.Text = Value.ToString();
        }

        private void button7_Click(object sender, RoutedEventArgs e)
        {
            long BoardSerial;
            // If parsing fails, BoardSerial is 0, so the box then shows "000001". The "D6" format
            // pads to at least six digits and keeps longer numbers whole. Setting textBox.Text
            // fires textBox_TextChanged, which updates SerialString.
            Int64.TryParse(textBox.Text, out BoardSerial);
            BoardSerial++;
            textBox.Text = BoardSerial.ToString("D6");
          
        }

        private void button8_Click(object sender, RoutedEventArgs e)
        {
            // Each assignment that changes a slider fires its ValueChanged handler, which also
            // resets the matching GainCH field and gain box.
            slider.Value = 0;
            slider2.Value = 0;
            slider3.Value = 0;
            slider4.Value = 0;
        }

        private void Factory_Reset(object sender, RoutedEventArgs e)
        {
            // The factory-reset script runs with no arguments.
            Process FactoryReset = new Process();
            FactoryReset.StartInfo.FileName = "06.factory_reset.bat";
            FactoryReset.Start();
        }

        private void slider2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            GainCH2 = (int)(slider2.Value);
            double Value = (int)(slider2.Value) / 10.0;
            gain2box.Text = Value.ToString();
        }

        private void slider3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            GainCH3 = (int)(slider3.Value);
            double Value = (int)(slider3.Value) / 10.0;
            gain3box.Text = Value.ToString();
        }

        private void slider4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            GainCH4 = (int)(slider4.Value);
            double Value = (int)(slider4.Value) / 10.0;
            gain4box.Text = Value.ToString();
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            // The gain is sent as its integer slider value, so a box showing "1.5" sends "15".
            SetCH1Argument = Convert.ToString(GainCH1);
            Process SetGainCH1 = new Process();
            SetGainCH1.StartInfo.FileName = "04.gainch1.bat";
            SetGainCH1.StartInfo.Arguments = SetCH1Argument;
            SetGainCH1.Start();
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            SetCH2Argument = Convert.ToString(GainCH2);
            Process SetGainCH2 = new Process();
            SetGainCH2.StartInfo.FileName = "04.gainch2.bat";
            SetGainCH2.StartInfo.Arguments = SetCH2Argument;
            SetGainCH2.Start();
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            SetCH3Argument = Convert.ToString(GainCH3);
            Process SetGainCH3 = new Process();
            SetGainCH3.StartInfo.FileName = "04.gainch3.bat";
            SetGainCH3.StartInfo.Arguments = SetCH3Argument;
            SetGainCH3.Start();
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            SetCH4Argument = Convert.ToString(GainCH4);
            Process SetGainCH4 = new Process();
            SetGainCH4.StartInfo.FileName = "04.gainch4.bat";
            SetGainCH4.StartInfo.Arguments = SetCH4Argument;
            SetGainCH4.Start();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Keeps only letters, digits, '-' and '_' from the serial text, and a null serial
            // becomes empty.
            string SafeSerial = new string((SerialString ?? "").Where(ch => char.IsLetterOrDigit(ch) || ch == '-' || ch == '_').ToArray());
            // Concatenation treats a null lspType as empty. Example: "S3H" and "001234" give
            // "S3H001234", and "Production Test" gives the bare serial.
            SetSerialArgument = lspType + SafeSerial;
            Process SetSerialNumber = new Process();
            SetSerialNumber.StartInfo.FileName = "03.serial.bat";
            SetSerialNumber.StartInfo.Arguments = SetSerialArgument;
            SetSerialNumber.Start();
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SerialString = textBox.Text;
        }

        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast assumes each combo entry is a ComboBoxItem. A name that matches no case
            // leaves lspType at its previous value. The SPAREn names are shortened to SPn, and the
            // other listed names are used as they are.
            TuningName = ((ComboBoxItem)comboBox.SelectedItem).Content.ToString();
            switch (TuningName)
            {
                case "Production Test":
                    lspType = "";
                    break;
                case "S1":
                    lspType = TuningName;
                    break;
                case "S2V":
                    lspType = TuningName;
                    break;
                case "S3H":
                    lspType = TuningName;
                    break;
                case "S3V":
                    lspType = TuningName;
                    break;
                case "S4H":
                    lspType = TuningName;
                    break;
                case "S4V":
                    lspType = TuningName;
                    break;
                case "S5H":
                    lspType = TuningName;
                    break;
                case "S5V":
                    lspType = TuningName;
                    break;
                case "S6":
                    lspType = TuningName;
                    break;
                case "SPARE1":
                    lspType = "SP1";
                    break;
                case "SPARE2":
                    lspType = "SP2";
                    break;
                case "SPARE3":
                    lspType = "SP3";
                    break;
                case "SPARE4":
                    lspType = "SP4";
                    break;
                case "SPARE5":
                    lspType = "SP5";
                    break;
                case "SPARE6":
                    lspType = "SP6";
                    break;
            }
        }
    }
}
