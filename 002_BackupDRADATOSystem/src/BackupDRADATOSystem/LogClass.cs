/*
 * Writes timestamped lines to a per-day log file in a backups folder beside the entry assembly,
 * and deletes old files there. The static constructor builds the folder path, creates the folder
 * and counts the lines already in today's file. WriteLog keeps that count up to date and, once it
 * passes 500000 lines, opens the file with Create so it starts empty.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Reflection;
using System.Runtime;

namespace BackupDRADATOSystem
{
    static class LogClass
    {
		private static int lines = 0;
		static FileMode mode;

		static string path;
		public static string Directory { get; }

		static LogClass()
		{
			var dtNow = DateTime.Now;
			Directory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + Path.DirectorySeparatorChar;
			path = Path.Combine(Directory + "backups\\", string.Format("bk_{0:dd-MM-yyyy}.log", dtNow));

			//Cria pasta caso ela não exista
			System.IO.Directory.CreateDirectory(Directory + "backups\\");

			if (File.Exists(path))
			{
				try
				{
					// A file that cannot be read counts as empty.
					lines = File.ReadAllLines(path).Length;
				}
				catch
				{
					lines = 0;
				}

				//Se arquivo tiver mais que 500 mil linhas, ele trocará o arquivo
				if (lines > 500000)
				{
					lines = 0;
					mode = FileMode.Create;
				}
				else
				{
					mode = FileMode.Append;
				}
			}
			else
			{
				mode = FileMode.CreateNew;
			}
		}

		public static void RemoverUltimosLogs(int MinimoDedDiasParaRemover = 10)
		{
			try
			{
				string[] files = System.IO.Directory.GetFiles(Directory + "backups\\");
				for (var a = 0; a < files.Length; a++)
				{
					FileInfo fileInfo = new FileInfo(files[a]);
					// With the default of 10, any file in the folder last written more than 10
					// days ago is deleted; an error stops the loop silently.
					if (fileInfo.LastWriteTime < DateTime.Now.AddDays(-MinimoDedDiasParaRemover))
						fileInfo.Delete();
				}
			}
			catch { }
		}

		internal static async void WriteLog(string text)
		{
			try
			{
				DateTime dtNow = DateTime.Now;
				path = Path.Combine(Directory + "backups\\", string.Format("bk_{0:dd-MM-yyyy}.log", dtNow));

				// Counts lines by newline, so "a\nb" adds 2.
				lines += text.Split(new string[] { "\n" }, StringSplitOptions.None).Length;

				if (lines > 500000)
				{
					lines = 0;
					mode = FileMode.Create;
				}
				else
				{
					mode = FileMode.Append;
				}

				//Escreve no arquivo;
				void dowork()
				{
					lock (typeof(LogClass))   // as chamadas rodam juntas: cada stream abre no mesmo fim e uma sobrescreve a linha da outra
					using (StreamWriter dest = new StreamWriter(File.Open(path, mode, FileAccess.Write, FileShare.ReadWrite)))
					{
						dest.WriteLine(string.Format("{0} --- {1}", DateTime.Now, text));
						dest.Flush();
						dest.Close();
					}
				}

				// Awaiting brings errors from the write back into the catch below.
				await Task.Factory.StartNew(dowork);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}
	}
}
