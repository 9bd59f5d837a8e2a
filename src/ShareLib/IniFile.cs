namespace SupHandBook.ShareLib
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Reads and writes one INI file the way the Windows profile calls do: section and key names
	/// ignore case, the value is what follows the first '=' (trimmed, ';' and '#' kept), a line
	/// starting with ';' is a comment.
	/// </summary>
	public class IniFile
	{
		private string path;

		public IniFile(string INIPath)
		{
			path = INIPath;
		}

		/// <summary>
		/// Returns "" when the file, the section or the key is missing.
		/// </summary>
		public string IniReadValue(string Section, string Key)
		{
			if (!File.Exists(path))
			{
				return "";
			}
			string[] lines = File.ReadAllLines(path);
			int nEnd;
			int nLine = FindKey(lines, Section, Key, out nEnd);
			if (nLine < 0)
			{
				return "";
			}
			return lines[nLine].Substring(lines[nLine].IndexOf('=') + 1).Trim();
		}

		/// <summary>
		/// Sets the key, keeping every other entry; the folder, file and section are created when
		/// missing.
		/// </summary>
		public void IniWriteValue(string Section, string Key, string Value)
		{
			List<string> lines = new List<string>();
			if (File.Exists(path))
			{
				lines.AddRange(File.ReadAllLines(path));
			}
			else
			{
				string dir = Path.GetDirectoryName(path);
				if (dir.Length > 0 && !Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}
			}
			int nEnd;
			int nLine = FindKey(lines.ToArray(), Section, Key, out nEnd);
			if (nLine >= 0)
			{
				lines[nLine] = lines[nLine].Substring(0, lines[nLine].IndexOf('=')).Trim() + "=" + Value;
			}
			else if (nEnd >= 0)
			{
				lines.Insert(nEnd, Key + "=" + Value);
			}
			else
			{
				lines.Add("[" + Section + "]");
				lines.Add(Key + "=" + Value);
			}
			File.WriteAllLines(path, lines.ToArray());
		}

		/// <summary>
		/// The index of the key's line in the section, or -1. nEnd is the index just past the
		/// section's last non-blank line, or -1 when the section is missing.
		/// </summary>
		private static int FindKey(string[] lines, string Section, string Key, out int nEnd)
		{
			nEnd = -1;
			bool bInSection = false;
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.StartsWith("[") && line.IndexOf(']') > 0)
				{
					if (bInSection)
					{
						return -1;
					}
					bInSection = string.Equals(line.Substring(1, line.IndexOf(']') - 1).Trim(), Section, StringComparison.OrdinalIgnoreCase);
					if (bInSection)
					{
						nEnd = i + 1;
					}
				}
				else if (bInSection && line.Length > 0)
				{
					nEnd = i + 1;
					if (!line.StartsWith(";") && line.IndexOf('=') >= 0
						&& string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
					{
						return i;
					}
				}
			}
			return -1;
		}
	}
}
