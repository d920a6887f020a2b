/*
 * Keeps the wallpaper-rotation settings in static fields. It loads and saves them under
 * HKEY_LOCAL_MACHINE\Software\AutoFondo\Opciones, and changes the desktop wallpaper when a
 * scheduled time is reached. comprobarcambio drives a change: it compares the stored next time
 * with the clock, then calls CalcularSiguiente to pick the next image index, CalcularPrxFecha to
 * schedule the following change, CambiarFondo to apply it and guardaropciones to persist the
 * result. All state passes through the shared public fields, so the call order matters:
 * CambiarFondo reads the ActMos that CalcularSiguiente has just set. The display style lives in
 * Estilo and is mapped to the Desktop registry values in both directions.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
namespace AutoFondo
{
	[StandardModule]
	internal sealed class Module1
	{
		/// <summary>
		/// Schedule kind read by CalcularPrxFecha: "1" is a repeating interval, "2" a daily time
		/// and "3" a weekly day. Any other value leaves PrxCamb as it is.
		/// </summary>
		public static string TipoCuenta;
		/// <summary>
		/// Its meaning depends on TipoCuenta: the interval count, the hour of the daily change, or
		/// the number added in the weekly formula.
		/// </summary>
		public static string Parametro1;
		/// <summary>
		/// With TipoCuenta "1" it is the unit ("0" minutes, "1" hours, "2" days). With "2" it is
		/// the minute of the daily change.
		/// </summary>
		public static string Parametro2;
		public static string Cambiar;
		/// <summary>
		/// "1" steps through the images in listing order; any other value picks at random.
		/// </summary>
		public static string Orden;
		/// <summary>
		/// Next change time as text, written by CalcularPrxFecha and parsed back by
		/// comprobarcambio.
		/// </summary>
		public static string PrxCamb;
		/// <summary>
		/// Index of the current image within the full GetFiles listing of direc, held as text;
		/// empty before the first pick.
		/// </summary>
		public static string ActMos;
		public static string direc;
		/// <summary>
		/// Loop counter shared by both loops in CalcularSiguiente.
		/// </summary>
		private static int i;
		/// <summary>
		/// 0, 1 or 2, mapped to the Desktop WallpaperStyle and TileWallpaper values by
		/// guardaropciones and read back by comprobarEstadoFondo.
		/// </summary>
		public static int Estilo;
		public const int SPI_SETDESKWALLPAPER = 20;
		public const int SPIF_UPDATEINIFILE = 1;
		/// <summary>
		/// Binds the ANSI form of the Win32 call; VBByRefStr passes the path string by reference.
		/// </summary>
		[DllImport("user32", EntryPoint = "SystemParametersInfoA", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern int SystemParametersInfo(int uAction, int uParam, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpvParam, int fuWinIni);
		public static void comprobarkey()
		{
			RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\AutoFondo\\Opciones", false);
			try
			{
				int subKeyCount = registryKey.SubKeyCount;
				registryKey.Close();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
			// Opens the parent key for writing and makes sure Opciones exists; CreateSubKey opens
			// it if it is already there. If the parent key is missing or not writable, the user is
			// told the install is damaged and Form1 is closed.
			registryKey = Registry.LocalMachine.OpenSubKey("Software\\AutoFondo", true);
			try
			{
				registryKey.CreateSubKey("Opciones").Close();
				registryKey.Close();
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				MessageBox.Show("Algun componete de la aplicacion esta dañado, la reinstalacion de la aplicacion puede solucionar el problema.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				My.MyProject.Forms.Form1.Close();
				ProjectData.ClearProjectError();
			}
		}
		/// <summary>
		/// Returns the named value as text. It returns an empty string when the value is absent or
		/// the key can't be opened or read.
		/// </summary>
		public static string cargaropcion(string opcion)
		{
			string result;
			try
			{
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\AutoFondo\\Opciones", false);
				result = registryKey.GetValue(opcion, "").ToString();
				registryKey.Close();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = "";
				ProjectData.ClearProjectError();
			}
			return result;
		}
		public static void guardaropciones()
		{
			try
			{
				// This writes under HKEY_LOCAL_MACHINE and needs write access there. A failure
				// is told to the user, as the settings don't persist.
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\AutoFondo\\Opciones", true);
				// Every field is written as a string value; a null field makes SetValue throw, and
				// the catch below reports it.
				registryKey.SetValue("Directorio", Module1.direc);
				registryKey.SetValue("TipoCuenta", Module1.TipoCuenta);
				registryKey.SetValue("Parametro1", Module1.Parametro1);
				registryKey.SetValue("Parametro2", Module1.Parametro2);
				registryKey.SetValue("Cambiar", Module1.Cambiar);
				registryKey.SetValue("Orden", Module1.Orden);
				registryKey.SetValue("PrxCamb", Module1.PrxCamb);
				registryKey.SetValue("ActMos", Module1.ActMos);
				registryKey.Close();
				registryKey = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop\\", true);
				// In the Desktop values, 0 centres, 1 tiles and 2 stretches; any other Estilo
				// leaves both values untouched.
				if (Module1.Estilo == 0)
				{
					registryKey.SetValue("WallpaperStyle", "0");
					registryKey.SetValue("TileWallpaper", "0");
				}
				else if (Module1.Estilo == 1)
				{
					registryKey.SetValue("WallpaperStyle", "0");
					registryKey.SetValue("TileWallpaper", "1");
				}
				else if (Module1.Estilo == 2)
				{
					registryKey.SetValue("WallpaperStyle", "2");
					registryKey.SetValue("TileWallpaper", "0");
				}
				registryKey.Close();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				MessageBox.Show("No se han podido guardar las opciones, compruebe que tiene permiso para escribir en el registro.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ProjectData.ClearProjectError();
			}
		}
		public static void cargaropcionesdefecto()
		{
			Module1.direc = "";
			// These defaults mean a change every 1 day, in listing order: TipoCuenta "1",
			// Parametro1 "1" and Parametro2 "2".
			Module1.TipoCuenta = "1";
			Module1.Parametro1 = "1";
			Module1.Parametro2 = "2";
			Module1.Cambiar = "1";
			Module1.Orden = "1";
			// Empty PrxCamb and ActMos make the first check due at once and start the sequence at
			// the first image.
			Module1.PrxCamb = "";
			Module1.ActMos = "";
			// Estilo is taken from the current desktop setting rather than a fixed default.
			Module1.Estilo = Module1.comprobarEstadoFondo();
		}
		/// <summary>
		/// Reverses the mapping in guardaropciones. An unrecognised pair, such as WallpaperStyle
		/// "6", returns 0, and a failure to read the key returns 2.
		/// </summary>
		public static int comprobarEstadoFondo()
		{
			int result = 0;
			try
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop\\", false);
				string estilo = registryKey.GetValue("WallpaperStyle", "").ToString();
				string mosaico = registryKey.GetValue("TileWallpaper", "").ToString();
				registryKey.Close();
				if (Operators.CompareString(estilo, "0", false) == 0 && Operators.CompareString(mosaico, "0", false) == 0)
				{
					result = 0;
					return result;
				}
				if (Operators.CompareString(estilo, "0", false) == 0 && Operators.CompareString(mosaico, "1", false) == 0)
				{
					result = 1;
					return result;
				}
				if (Operators.CompareString(estilo, "2", false) == 0 && Operators.CompareString(mosaico, "0", false) == 0)
				{
					result = 2;
					return result;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 2;
				ProjectData.ClearProjectError();
				return result;
			}
			return result;
		}
		public static void CambiarFondo()
		{
			// ActMos must hold a number here, so CalcularSiguiente has to run first. The index
			// only points to the right file while the listing is unchanged since it was computed.
			string text = My.MyProject.Computer.FileSystem.GetFiles(Module1.direc)[Conversions.ToInteger(Module1.ActMos)];
			Image image = My.MyProject.Forms.Form2.Pic.Image;
			My.MyProject.Forms.Form2.Pic.Image = Image.FromFile(text);
			// The image shown before is released, and with it its file.
			if (image != null)
			{
				image.Dispose();
			}
			// The picture is re-saved as BMP beside the executable, and that copy, not the source
			// file, becomes the wallpaper. Each change overwrites the same file.
			My.MyProject.Forms.Form2.Pic.Image.Save(Application.StartupPath + "\\imagen.bmp", ImageFormat.Bmp);
			string ruta = Application.StartupPath + "\\imagen.bmp";
			// SPIF_UPDATEINIFILE makes the new wallpaper persist in the user profile.
			Module1.SystemParametersInfo(Module1.SPI_SETDESKWALLPAPER, 0, ref ruta, Module1.SPIF_UPDATEINIFILE);
			My.MyProject.Forms.Form1.NotifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
			My.MyProject.Forms.Form1.NotifyIcon1.BalloonTipText = "Fondo Cambiado";
			My.MyProject.Forms.Form1.NotifyIcon1.ShowBalloonTip(3000);
		}
		public static bool CalcularSiguiente()
		{
			ArrayList arrayList = new ArrayList();
			// The last index of the full listing; an empty directory gives -1, so the loop doesn't
			// run.
			int ultimoArchivo = checked(My.MyProject.Computer.FileSystem.GetFiles(Module1.direc).Count - 1);
			for (Module1.i = 0; Module1.i <= ultimoArchivo; Module1.i++)
			{
				// Matches by name ending only, ignoring case: "photo.JPG" and "a.bmp" count, while
				// "photo.jpeg" or "x.png" don't. The list holds listing indexes, not names.
				if ((My.MyProject.Computer.FileSystem.GetFiles(Module1.direc)[Module1.i].EndsWith("jpg", StringComparison.OrdinalIgnoreCase)) | (My.MyProject.Computer.FileSystem.GetFiles(Module1.direc)[Module1.i].EndsWith("bmp", StringComparison.OrdinalIgnoreCase)))
				{
					arrayList.Add(Module1.i);
				}
			}
			// Fewer than two images can't rotate, so false tells the caller to stop.
			if (arrayList.Count == 0)
			{
				MessageBox.Show("El directorio dado no contienes imagenes bmp o jpg, seleccione otro directorio", "Directorio no valido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			if (arrayList.Count == 1)
			{
				MessageBox.Show("El directorio dado solo contiene 1 imagen bmp o jpg, seleccione otro directorio", "Directorio no valido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			// Sequential example: with images at indexes 0, 2 and 5, ActMos "2" becomes "5", and
			// "5" wraps to "0".
			if (Operators.CompareString(Module1.Orden, "1", false) == 0)
			{
				if (Operators.CompareString(Module1.ActMos, "", false) == 0)
				{
					Module1.ActMos = Conversions.ToString(arrayList[0]);
					return true;
				}
				// ActMos stores the file's index in the full GetFiles listing, not its position
				// among images. If that index is no longer an image, no match is found here and
				// the sequence starts again at the first image.
				int ultimaImagen = arrayList.Count - 1;
				for (Module1.i = 0; Module1.i <= ultimaImagen; Module1.i++)
				{
					if (Operators.CompareString(Conversions.ToString(arrayList[Module1.i]), Module1.ActMos, false) == 0)
					{
						if (Module1.i == arrayList.Count - 1)
						{
							Module1.ActMos = Conversions.ToString(arrayList[0]);
						}
						else
						{
							Module1.ActMos = Conversions.ToString(arrayList[Module1.i + 1]);
						}
						return true;
					}
				}
				Module1.ActMos = Conversions.ToString(arrayList[0]);
			}
			else
			{
				// Seeded with the current millisecond, 0 to 999. The loop redraws until the pick
				// differs from ActMos; with at least two images guaranteed above, a different one
				// exists.
				Random random = new Random(DateTime.Now.Millisecond);
				string text;
				do
				{
					text = Conversions.ToString(arrayList[random.Next(arrayList.Count)]);
				}
				while (Operators.CompareString(text, Module1.ActMos, false) == 0);
				Module1.ActMos = text;
			}
			return true;
		}
		public static void CalcularPrxFecha()
		{
			// Interval example: Parametro1 "3" and Parametro2 "1" at 10:15 give 13:15. A
			// Parametro2 outside "0" to "2" leaves PrxCamb unchanged.
			if (Operators.CompareString(Module1.TipoCuenta, "1", false) == 0)
			{
				if (Operators.CompareString(Module1.Parametro2, "0", false) == 0)
				{
					Module1.PrxCamb = Conversions.ToString(DateAndTime.DateAdd(DateInterval.Minute, Conversions.ToInteger(Module1.Parametro1), My.MyProject.Computer.Clock.LocalTime));
					return;
				}
				if (Operators.CompareString(Module1.Parametro2, "1", false) == 0)
				{
					Module1.PrxCamb = Conversions.ToString(DateAndTime.DateAdd(DateInterval.Hour, Conversions.ToInteger(Module1.Parametro1), My.MyProject.Computer.Clock.LocalTime));
					return;
				}
				if (Operators.CompareString(Module1.Parametro2, "2", false) == 0)
				{
					Module1.PrxCamb = Conversions.ToString(DateAndTime.DateAdd(DateInterval.Day, Conversions.ToInteger(Module1.Parametro1), My.MyProject.Computer.Clock.LocalTime));
					return;
				}
			}
			else
			{
				if (Operators.CompareString(Module1.TipoCuenta, "2", false) == 0)
				{
					// Daily example with Parametro1 "7" and Parametro2 "30": at 06:00 the change
					// is today at 7:30, while at 07:30 or 08:00 it is tomorrow at 7:30.
					DateTime ahora = My.MyProject.Computer.Clock.LocalTime;
					// Hours after Parametro1 push the change to tomorrow. In that hour, a minute at
					// or after Parametro2 does too, so the change just made is not due again.
					if (ahora.Hour > Conversions.ToInteger(Module1.Parametro1))
					{
						Module1.PrxCamb = string.Concat(Conversions.ToString(DateAndTime.DateAdd(DateInterval.Day, 1.0, My.MyProject.Computer.Clock.LocalTime.Date)), " ", Module1.Parametro1, ":", Module1.Parametro2, ":00");
						return;
					}
					ahora = My.MyProject.Computer.Clock.LocalTime;
					if (ahora.Hour == Conversions.ToInteger(Module1.Parametro1) && ahora.Minute >= Conversions.ToInteger(Module1.Parametro2))
					{
						Module1.PrxCamb = string.Concat(Conversions.ToString(DateAndTime.DateAdd(DateInterval.Day, 1.0, My.MyProject.Computer.Clock.LocalTime.Date)), " ", Module1.Parametro1, ":", Module1.Parametro2, ":00");
						return;
					}
					Module1.PrxCamb = string.Concat(Conversions.ToString(My.MyProject.Computer.Clock.LocalTime.Date), " ", Module1.Parametro1, ":", Module1.Parametro2, ":00");
					return;
				}
				else if (Operators.CompareString(Module1.TipoCuenta, "3", false) == 0)
				{
					DateTime ahora = My.MyProject.Computer.Clock.LocalTime;
					// Days to add, counted from today's midnight: 6 minus today's DayOfWeek plus
					// Parametro1, modulo 7, plus 1. With Sunday = 0, a Wednesday (3) and Parametro1 = 2
					// give (6 - 3 + 2) mod 7 + 1 = 6, a Sunday and Parametro1 = 2 give 2. The result
					// is 1 to 7, so the same weekday lands a full week ahead.
					int dias = checked((int)Math.Round((6 - (int)ahora.DayOfWeek + Conversions.ToDouble(Module1.Parametro1)) % 7.0 + 1.0));
					// The weekly change falls at midnight of the computed day.
					Module1.PrxCamb = Conversions.ToString(DateAndTime.DateAdd(DateInterval.Day, dias, My.MyProject.Computer.Clock.LocalTime.Date)) + " 00:00:00";
				}
			}
		}
		public static void comprobarcambio()
		{
			DateTime dateTime;
			// An empty or unparsable PrxCamb leaves DateTime.MinValue, so the change is due at
			// once, as on a first run after cargaropcionesdefecto.
			DateTime.TryParse(Module1.PrxCamb, out dateTime);
			int comparacion = DateTime.Compare(My.MyProject.Computer.Clock.LocalTime, dateTime);
			// A time equal to or later than the scheduled one counts as due.
			if (comparacion == 0 | comparacion == 1)
			{
				// On failure PrxCamb is not advanced, so the check stays due and repeats on the
				// next call. The user sees CalcularSiguiente's message and this one, then Form2.
				if (!Module1.CalcularSiguiente())
				{
					MessageBox.Show("El directorio seleccionado no es valido seleccione otro directorio", "Directorio no valido", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					My.MyProject.Forms.Form2.Show();
					return;
				}
				// The next time is counted from now, not from the missed time, so a late check
				// schedules one change rather than several.
				Module1.CalcularPrxFecha();
				Module1.CambiarFondo();
				// Saving stores the new ActMos and PrxCamb and rewrites the Desktop style from
				// Estilo.
				Module1.guardaropciones();
			}
		}
	}
}
