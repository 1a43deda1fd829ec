/*
 * Keeps the UM record lines of one race date in an ArrayList and moves them to and from a text
 * file named after that date in the UM folder. Load appends each non-empty line of the file as a
 * UMClass, and Save writes every record back, one to a line. Both use the raceDate given to the
 * constructor. The parameterless constructor leaves raceDate at DateTime's default, so it works
 * with the file for 0001-01-01.
 */
using System;
using System.IO;
using System.Text;

using Ldl.Path;
using Caldavio.Code;

namespace Caldavio.UM
{
	/// <summary>
	/// An untyped list of UMClass for one race date, kept in one file per date as KSCollectionClass
	/// does.
	/// </summary>
	public class UMCollectionClass : System.Collections.ArrayList
	{
		private System.DateTime raceDate;							// レース月日

		public UMCollectionClass()
		{
		}

		public UMCollectionClass(DateTime raceDate)
		{
			this.raceDate = raceDate;
		}

		/// <summary>
		/// ファイルパスの取得（UM_yyyy-MM-dd.txt）
		/// </summary>
		public static string GetFilePath(System.DateTime raceDate)
		{
			// For example, 2 June 2024 gives "UM_2024-06-02.txt"; the prefix is the enum member's
			// name.
			string filename = string.Format("{0}_{1}.txt", RecordTypeIdClass.EnumerationRecordTypeId.UM.ToString(), raceDate.ToString("yyyy-MM-dd"));
			return Path.Combine(PathsClass.Folders.UM, filename);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public void Insert(UMClass um)
		{
			this.Add(um);
		}

		/// <summary>
		/// Records are appended to whatever the list already holds; Load does not clear it first.
		/// </summary>
		public void Load()
		{
			string filePath = GetFilePath(raceDate);
			if(!File.Exists(filePath))
			{
				throw new Exceptions.FileNotFoundException("UM.Load処理中に指定されたファイルは見つかりませんでした。指定されたファイルパス：" + filePath);
			}
			// Uses the same Encoding.Default that Save writes with, so the text round-trips on one
			// machine.
			using (StreamReader sr = new StreamReader(filePath, Encoding.Default))
			{
				while(sr.Peek() != -1)
				{
					string line = sr.ReadLine();
					// Blank lines, including a trailing empty one, are skipped.
					if(line.Length != 0)
					{
						this.Insert(new UMClass(line));
					}
				}
			}
		}

		public void Save()
		{
			StringBuilder data = new StringBuilder();
			foreach (UMClass um in this)
			{
				// Line breaks inside a record are stripped so that it stays on one line and Load
				// reads it back as a single UMClass.
				data.AppendLine(um.Record.Replace("\r\n", "").Replace("\r", "").Replace("\n", ""));
			}
			// Only an empty list gets here, since AppendLine adds a line break even for an empty
			// record; in that case any existing file is left as it is.
			if(data.Length == 0)
			{
				throw new Exceptions.DataNullException("UM.Save処理中にデータがないため保存処理を実行できません。");
			}
			// Overwrites any earlier file for the date.
			File.WriteAllText(GetFilePath(raceDate), data.ToString(), Encoding.Default);
		}

		/// <summary>
		/// 例外クラス群
		/// </summary>
		public class Exceptions
		{
			/// <summary>
			/// Common base, so a caller can catch both of the errors below with one handler.
			/// </summary>
			public class UMCollectionExceptions : JVExceptions.Exception.ExceptionClass
			{
				public UMCollectionExceptions(){}
				public UMCollectionExceptions(string message) : base(message){}
			}
			public class FileNotFoundException : Exceptions.UMCollectionExceptions
			{
				public const string MESSAGE = "指定されたファイルが見つかりません。";
				public FileNotFoundException() : base(MESSAGE){}
				public FileNotFoundException(string message) : base(message){}
			}
			public class DataNullException : Exceptions.UMCollectionExceptions
			{
				public const string MESSAGE = "データがありません。";
				public DataNullException() : base(MESSAGE){}
				public DataNullException(string message) : base(message){}
			}
		}
	}
}
