using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
namespace AutoFondo
{
	public partial class Form1 : Form
	{
		private IContainer components;
		internal NotifyIcon NotifyIcon1;
		internal ContextMenuStrip ContextMenuStrip1;
		internal ToolStripMenuItem OpcionesToolStripMenuItem;
		internal ToolStripMenuItem SalirToolStripMenuItem;
		internal Timer Timer1;
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new Container();
			this.NotifyIcon1 = new NotifyIcon(this.components);
			// Mono's NotifyIcon(IContainer) does not add itself, and left undisposed it hangs the exit.
			this.components.Add(this.NotifyIcon1);
			this.ContextMenuStrip1 = new ContextMenuStrip(this.components);
			this.OpcionesToolStripMenuItem = new ToolStripMenuItem();
			this.SalirToolStripMenuItem = new ToolStripMenuItem();
			this.Timer1 = new Timer(this.components);
			this.OpcionesToolStripMenuItem.Text = "Opciones";
			this.OpcionesToolStripMenuItem.Click += new System.EventHandler(this.OpcionesToolStripMenuItem_Click);
			this.SalirToolStripMenuItem.Text = "Salir";
			this.SalirToolStripMenuItem.Click += new System.EventHandler(this.SalirToolStripMenuItem_Click);
			this.ContextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.OpcionesToolStripMenuItem, this.SalirToolStripMenuItem });
			this.NotifyIcon1.ContextMenuStrip = this.ContextMenuStrip1;
			this.NotifyIcon1.Icon = SystemIcons.Application;
			this.NotifyIcon1.Text = "AutoFondo";
			this.NotifyIcon1.Visible = true;
			this.Timer1.Interval = 60000;
			this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			this.Text = "AutoFondo";
			this.ShowInTaskbar = false;
			this.WindowState = FormWindowState.Minimized;
			this.Load += new System.EventHandler(this.Form1_Load);
		}
	}
}
