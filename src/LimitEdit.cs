/*
 * Edits one transmittance limit in a dialog. It shows the label and current text that Form1 left
 * in its static fields and accepts only values from 0 to 100. The value is converted to
 * transmittance by the current mode and stored in OrientValue, and a display string is stored in
 * EditValue. Form1 reads both after DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace 光照上位机
{
    public partial class LimitEdit : Form
    {
        //按当前模式显示的新限值, 与换算成透光率的新限值
        public static string EditValue;
        public static float OrientValue;

        public LimitEdit()
        {
            InitializeComponent();
        }

        private void LimitEdit_Load(object sender, EventArgs e)
        {
            label1.Text = Form1.labelText;
            // Strips the "0D" suffix that button1_Click appends in mode 2.
            textBox1.Text = Form1.TextText.Replace("0D", "");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            float value;
            // The 0 to 100 check applies in every mode, mode 2 included.
            if (!float.TryParse(textBox1.Text, out value) || value < 0 || value > 100)
            {
                MessageBox.Show(textBox1.Text + "   0~100!!");
                return;
            }
            switch (Form1.CurrentRadioStatus)
            {
                case 0:
                    OrientValue = value;
                    break;
                case 1:
                    // Inverted value, so 30 gives 70.
                    OrientValue = 100 - value;
                    break;
                case 2:
                    // Mode 2 takes 100 / 10^value, so 2 gives 1.
                    OrientValue = Convert.ToSingle(100 / Math.Pow(10, value));
                    break;
                case 3:
                    // Labels that start with VL keep the value; all others are inverted.
                    OrientValue = Form1.labelText.StartsWith("VL") ? value : 100 - value;
                    break;
            }
            // Mode 2 gives two decimals plus "0D", so 1.5 becomes "1.500D"; other modes give, for
            // example, "30%".
            EditValue = Form1.CurrentRadioStatus == 2 ? value.ToString("0.00") + "0D" : Convert.ToString(value) + "%";
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
