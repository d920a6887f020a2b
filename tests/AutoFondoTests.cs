/*
 * Tests Module1 and both forms together, with the Mono registry redirected into a new temporary
 * folder for each run. The static constructor creates the keys the program expects and then calls
 * comprobarkey once. The helpers build image folders, reset the options, and map each image's
 * index in the folder listing to its width. With that map, the picture shown in Form2.Pic
 * identifies which file was chosen. Module1's fields are shared by all tests, so each test sets
 * the ones it relies on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Win32;
using Xunit;
namespace AutoFondo
{
	// Runs with HOME pointed at a temporary folder (the README's command), since Mono reads it once at start.
	public class AutoFondoTests
	{
		/// <summary>
		/// The GUID gives each run its own root, so registry data and folders from earlier runs are
		/// never seen.
		/// </summary>
		private static readonly string raiz = Path.Combine(Path.GetTempPath(), "autofondo-" + Guid.NewGuid().ToString("N"));
		static AutoFondoTests()
		{
			// This is set before any Registry call, so the keys below are created under raiz.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(raiz, "registro"));
			// What the installer and Windows create (stubs/install.sh).
			Registry.LocalMachine.CreateSubKey("Software\\AutoFondo").Close();
			Registry.CurrentUser.CreateSubKey("Control Panel\\Desktop").Close();
			Module1.comprobarkey();
		}
		// A folder with images whose widths tell them apart, and one file that is no image.
		private static string Carpeta(string nombre, params string[] imagenes)
		{
			string carpeta = Path.Combine(raiz, nombre);
			Directory.CreateDirectory(carpeta);
			for (int n = 0; n < imagenes.Length; n++)
			{
				// Widths grow by argument position (10, 20, 30 for three images), which tells the
				// images apart.
				using (Bitmap bitmap = new Bitmap(10 * (n + 1), 5))
				{
					// The extension chooses the format: "b.bmp" is saved as BMP and the others as
					// JPEG.
					bitmap.Save(Path.Combine(carpeta, imagenes[n]), imagenes[n].EndsWith("bmp") ? ImageFormat.Bmp : ImageFormat.Jpeg);
				}
			}
			File.WriteAllText(Path.Combine(carpeta, "notas.txt"), "");
			return carpeta;
		}
		private static void Opciones(string direc, string orden, string actMos)
		{
			// The defaults come first so that values left by an earlier test do not carry over.
			Module1.cargaropcionesdefecto();
			Module1.direc = direc;
			Module1.Orden = orden;
			Module1.ActMos = actMos;
			Module1.Parametro2 = "0";
		}
		// The images of the folder, as their index in its file list, and the width each one shows.
		private static List<int> Imagenes(string carpeta, Dictionary<int, int> anchos)
		{
			List<int> imagenes = new List<int>();
			// The index is the file's position in this listing, and the tests compare it with
			// ActMos. For example, if notas.txt is listed last, three images get 0, 1 and 2.
			IList<string> archivos = My.MyProject.Computer.FileSystem.GetFiles(carpeta);
			for (int n = 0; n < archivos.Count; n++)
			{
				if (!archivos[n].EndsWith("txt"))
				{
					imagenes.Add(n);
					anchos[n] = Image.FromFile(archivos[n]).Width;
				}
			}
			return imagenes;
		}
		[Fact]
		public void ElCambioMuestraLasImagenesEnOrdenYGuardaElEstado()
		{
			string carpeta = Carpeta("tres", "a.jpg", "b.bmp", "c.jpg");
			Dictionary<int, int> anchos = new Dictionary<int, int>();
			List<int> imagenes = Imagenes(carpeta, anchos);
			Opciones(carpeta, "1", "");
			// Four changes over three images: first, second, third, then back to the first.
			foreach (int esperada in new int[] { imagenes[0], imagenes[1], imagenes[2], imagenes[0] })
			{
				// Clearing PrxCamb makes each call treat the change as due.
				Module1.PrxCamb = "";
				Module1.comprobarcambio();
				Assert.Equal(esperada.ToString(), Module1.ActMos);
				Assert.Equal(anchos[esperada], My.MyProject.Forms.Form2.Pic.Image.Width);
			}
			Assert.Equal(Module1.ActMos, Module1.cargaropcion("ActMos"));
			// After a change, the next date is saved and lies in the future.
			Assert.True(DateTime.Parse(Module1.cargaropcion("PrxCamb")) > DateTime.Now);
			// Not yet due: nothing changes.
			Module1.comprobarcambio();
			Assert.Equal(imagenes[0].ToString(), Module1.ActMos);
		}
		[Fact]
		public void OtraCarpetaEmpiezaEnSuPrimeraImagen()
		{
			string carpeta = Carpeta("dos", "d.jpg", "e.jpg");
			Dictionary<int, int> anchos = new Dictionary<int, int>();
			List<int> imagenes = Imagenes(carpeta, anchos);
			// No file of this two-image folder has index 3, and the change is expected to start at
			// the folder's first image.
			Opciones(carpeta, "1", "3");
			Module1.comprobarcambio();
			Assert.Equal(imagenes[0].ToString(), Module1.ActMos);
			Assert.Equal(anchos[imagenes[0]], My.MyProject.Forms.Form2.Pic.Image.Width);
		}
		[Fact]
		public void AleatorioNuncaRepiteLaMismaImagen()
		{
			string carpeta = Carpeta("aleatorio", "f.bmp", "g.bmp");
			List<int> imagenes = Imagenes(carpeta, new Dictionary<int, int>());
			// With Orden "2" the order is random, and the test starts on the first image.
			Opciones(carpeta, "2", imagenes[0].ToString());
			for (int n = 1; n <= 10; n++)
			{
				Assert.True(Module1.CalcularSiguiente());
				// With two images and no repeats the result must alternate: n=1 gives imagenes[1]
				// and n=2 gives imagenes[0].
				Assert.Equal(imagenes[n % 2].ToString(), Module1.ActMos);
			}
		}
		[Fact]
		public void LasOpcionesDeAceptarSeCarganAlIniciar()
		{
			Opciones(raiz, "2", "1");
			// Show loads CheckBox1 unchecked from this value, so Aceptar saves "0".
			Module1.Cambiar = "0";
			// Form2 never edits PrxCamb, but the final assertion expects this value back after the
			// reload.
			Module1.PrxCamb = "01/01/2030 00:00:00";
			Form2 form2 = My.MyProject.Forms.Form2;
			// Becoming visible raises VisibleChanged, which fills the controls before they are set
			// below.
			form2.Show();
			form2.RadioButton2.Checked = true;
			form2.NumericUpDown2.Value = 7m;
			form2.NumericUpDown3.Value = 30m;
			form2.ComboBox3.SelectedIndex = 1;
			form2.Button2.PerformClick();
			Assert.False(form2.Visible);
			// The defaults are reset, so the values checked below can only come from Form1_Load
			// reading the saved options.
			Module1.cargaropcionesdefecto();
			Form1 form1 = My.MyProject.Forms.Form1;
			// Showing the form raises Load, which runs Form1_Load.
			form1.Show();
			form1.Close();
			// The numeric controls come back as "7" and "30". ActMos "1" comes from Opciones and
			// is saved by Aceptar.
			Assert.Equal(new string[] { raiz, "2", "7", "30", "0", "2", "01/01/2030 00:00:00", "1" }, new string[] { Module1.direc, Module1.TipoCuenta, Module1.Parametro1, Module1.Parametro2, Module1.Cambiar, Module1.Orden, Module1.PrxCamb, Module1.ActMos });
			Assert.Equal(1, Module1.Estilo);
		}
		[Fact]
		public void CadaTipoDeCuentaDaSuProximaFecha()
		{
			DateTime ahora = DateTime.Now;
			Module1.TipoCuenta = "1";
			Module1.Parametro1 = "3";
			Module1.Parametro2 = "1";
			Module1.CalcularPrxFecha();
			// The range allows one second below the three hours counted from ahora, taken before
			// the call.
			Assert.InRange(DateTime.Parse(Module1.PrxCamb), ahora.AddHours(3).AddSeconds(-1), DateTime.Now.AddHours(3));
			// Every day: a later time is today; the minute just changed in is tomorrow.
			Module1.TipoCuenta = "2";
			Module1.Parametro1 = "23";
			Module1.Parametro2 = "59";
			Module1.CalcularPrxFecha();
			DateTime hoy = DateTime.Today.AddHours(23).AddMinutes(59);
			// The 23:59 time falls today if it is still ahead, and tomorrow otherwise.
			Assert.Equal(DateTime.Now < hoy ? hoy : hoy.AddDays(1), DateTime.Parse(Module1.PrxCamb));
			ahora = DateTime.Now;
			Module1.Parametro1 = ahora.Hour.ToString();
			Module1.Parametro2 = ahora.Minute.ToString();
			Module1.CalcularPrxFecha();
			// The current hour and minute count as already passed, so the change goes to tomorrow
			// at that time.
			Assert.Equal(ahora.Date.AddDays(1).AddHours(ahora.Hour).AddMinutes(ahora.Minute), DateTime.Parse(Module1.PrxCamb));
			// Every week: the next midnight of that weekday within a week; today's lands a full week ahead.
			Module1.TipoCuenta = "3";
			// Parametro1 is compared with DayOfWeek, where 0 is Sunday.
			for (int dia = 0; dia <= 6; dia++)
			{
				Module1.Parametro1 = dia.ToString();
				Module1.CalcularPrxFecha();
				DateTime semana = DateTime.Parse(Module1.PrxCamb);
				Assert.Equal(dia, (int)semana.DayOfWeek);
				// The range runs from tomorrow to seven days ahead, so today's weekday lands a
				// full week later.
				Assert.InRange(semana, DateTime.Today.AddDays(1), DateTime.Today.AddDays(7));
			}
		}
	}
}
