/*
 * Edits Module1's options in a window that is hidden rather than closed, so one instance is
 * reused. Each time the window becomes visible, the controls are filled from Module1. Aceptar
 * (Button2) copies the controls back into Module1 and saves them with guardaropciones. The meaning
 * of Parametro1 and Parametro2 depends on TipoCuenta. Type 1 uses NumericUpDown1 and ComboBox1's
 * index. Type 2 uses two numeric controls, which the tests treat as hour and minute. Type 3 uses
 * ComboBox2's index, which the tests treat as a weekday from 0 to 6.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
namespace AutoFondo
{
	public partial class Form2
	{
		public Form2()
		{
			this.InitializeComponent();
		}
		// Shown, the controls hold Module1's current options.
		private void Form2_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible)
			{
				return;
			}
			this.TextBox1.Text = Module1.direc;
			this.RadioButton1.Checked = Operators.CompareString(Module1.TipoCuenta, "1", false) == 0;
			this.RadioButton2.Checked = Operators.CompareString(Module1.TipoCuenta, "2", false) == 0;
			this.RadioButton3.Checked = Operators.CompareString(Module1.TipoCuenta, "3", false) == 0;
			// Only the chosen type's controls are loaded. If TipoCuenta is none of "1" to "3", no
			// type button is checked and no parameter control is set.
			if (this.RadioButton1.Checked)
			{
				// Non-numeric text makes the conversion throw. A value outside the control's
				// Minimum and Maximum, or an index outside the list, also throws.
				this.NumericUpDown1.Value = Conversions.ToDecimal(Module1.Parametro1);
				this.ComboBox1.SelectedIndex = Conversions.ToInteger(Module1.Parametro2);
			}
			else if (this.RadioButton2.Checked)
			{
				this.NumericUpDown2.Value = Conversions.ToDecimal(Module1.Parametro1);
				this.NumericUpDown3.Value = Conversions.ToDecimal(Module1.Parametro2);
			}
			else if (this.RadioButton3.Checked)
			{
				this.ComboBox2.SelectedIndex = Conversions.ToInteger(Module1.Parametro1);
			}
			this.RadioButton4.Checked = Operators.CompareString(Module1.Orden, "1", false) == 0;
			// Any Orden other than "1" shows as the second choice, and Aceptar then saves it as
			// "2".
			this.RadioButton5.Checked = !this.RadioButton4.Checked;
			this.ComboBox3.SelectedIndex = Module1.Estilo;
			this.CheckBox1.Checked = Operators.CompareString(Module1.Cambiar, "1", false) == 0;
		}
		private void Button1_Click(object sender, EventArgs e)
		{
			// The dialog opens at the folder currently typed in. If the dialog is cancelled, the
			// text stays unchanged.
			this.FolderBrowserDialog1.SelectedPath = this.TextBox1.Text;
			if (this.FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				this.TextBox1.Text = this.FolderBrowserDialog1.SelectedPath;
			}
		}
		// Aceptar: the controls go into Module1's options, which are saved.
		private void Button2_Click(object sender, EventArgs e)
		{
			Module1.direc = this.TextBox1.Text;
			if (this.RadioButton1.Checked)
			{
				Module1.TipoCuenta = "1";
				Module1.Parametro1 = Conversions.ToString(this.NumericUpDown1.Value);
				Module1.Parametro2 = Conversions.ToString(this.ComboBox1.SelectedIndex);
			}
			else if (this.RadioButton2.Checked)
			{
				Module1.TipoCuenta = "2";
				Module1.Parametro1 = Conversions.ToString(this.NumericUpDown2.Value);
				Module1.Parametro2 = Conversions.ToString(this.NumericUpDown3.Value);
			}
			else if (this.RadioButton3.Checked)
			{
				Module1.TipoCuenta = "3";
				// Type 3 sets only Parametro1, so Parametro2 keeps whatever it held before.
				Module1.Parametro1 = Conversions.ToString(this.ComboBox2.SelectedIndex);
			}
			Module1.Orden = this.RadioButton4.Checked ? "1" : "2";
			Module1.Estilo = this.ComboBox3.SelectedIndex;
			// "1" lets Form1's timer run the change check.
			Module1.Cambiar = this.CheckBox1.Checked ? "1" : "0";
			Module1.guardaropciones();
			// The form is hidden, not closed, so MyForms hands back this same instance and the
			// next Show reloads the controls.
			this.Hide();
		}
	}
}
