/*
 * Loads the saved options into Module1 when the form loads, then runs a one-minute timer that asks
 * Module1 to change the picture when it is due. Options are built in two layers: Module1's
 * defaults come first, and any saved value that is not empty replaces one of them. The tray menu
 * opens the options form or closes this form, which ends the program.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
namespace AutoFondo
{
	public partial class Form1
	{
		public Form1()
		{
			this.InitializeComponent();
		}
		private void Form1_Load(object sender, EventArgs e)
		{
			Module1.comprobarkey();
			// Defaults must be in place before the cargar calls, because cargar falls back to the
			// field's current value; for example, an empty saved "Orden" leaves the default Orden
			// in place.
			Module1.cargaropcionesdefecto();
			Module1.direc = Form1.cargar("Directorio", Module1.direc);
			Module1.TipoCuenta = Form1.cargar("TipoCuenta", Module1.TipoCuenta);
			Module1.Parametro1 = Form1.cargar("Parametro1", Module1.Parametro1);
			Module1.Parametro2 = Form1.cargar("Parametro2", Module1.Parametro2);
			Module1.Cambiar = Form1.cargar("Cambiar", Module1.Cambiar);
			Module1.Orden = Form1.cargar("Orden", Module1.Orden);
			Module1.PrxCamb = Form1.cargar("PrxCamb", Module1.PrxCamb);
			Module1.ActMos = Form1.cargar("ActMos", Module1.ActMos);
			// An empty folder means none has been chosen yet, so the options form opens. The timer
			// still starts, but its ticks do nothing until a folder is set.
			if (Operators.CompareString(Module1.direc, "", false) == 0)
			{
				My.MyProject.Forms.Form2.Show();
			}
			this.Timer1.Start();
		}
		// A saved value replaces the default unless it reads "" (unset).
		private static string cargar(string opcion, string defecto)
		{
			string text = Module1.cargaropcion(opcion);
			if (Operators.CompareString(text, "", false) == 0)
			{
				return defecto;
			}
			return text;
		}
		private void Timer1_Tick(object sender, EventArgs e)
		{
			if (Operators.CompareString(Module1.Cambiar, "1", false) == 0 && Operators.CompareString(Module1.direc, "", false) != 0)
			{
				// Stopped during the check, so that its message boxes don't stack.
				this.Timer1.Stop();
				Module1.comprobarcambio();
				// Restarting after the check means the next tick comes a full interval after the
				// check ends.
				this.Timer1.Start();
			}
		}
		private void OpcionesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			My.MyProject.Forms.Form2.Show();
		}
		private void SalirToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Closing this main form ends the program, because MyApplication shuts down after the
			// main form closes.
			this.Close();
		}
	}
}
