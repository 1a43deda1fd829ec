/*
 * Reads and writes one race date's HR records as a text file with one record per line. Load
 * appends each non-empty line as an HRClass, and Save joins all records into lines and overwrites
 * that date's file. The date passed to the constructor picks the file for both.
 */
using System;
using System.IO;
using System.Text;

using Ldl.Path;
using Caldavio.Code;

namespace Caldavio.HR
{
	/// <summary>
	/// An untyped list of HRClass for one race date, kept in one file per date as KSCollectionClass
	/// does.
	/// </summary>
	public class HRCollectionClass : System.Collections.ArrayList
	{
		private System.DateTime raceDate;							// レース月日

		public HRCollectionClass(DateTime raceDate)
		{
			this.raceDate = raceDate;
		}

		/// <summary>
		/// ファイルパスの取得（HR_yyyy-MM-dd.txt）
		/// </summary>
		public static string GetFilePath(System.DateTime raceDate)
		{
			// Enum ToString gives the member name, so the file name is HR_, then the date as
			// yyyy-MM-dd, then .txt.
			string filename = string.Format("{0}_{1}.txt", RecordTypeIdClass.EnumerationRecordTypeId.HR.ToString(), raceDate.ToString("yyyy-MM-dd"));
			return Path.Combine(PathsClass.Folders.HR, filename);
		}

		public void Insert(HRClass hr)
		{
			this.Add(hr);
		}

		public void Load()
		{
			// Load does not clear the list first, so calling it twice adds every record again.
			string filePath = GetFilePath(raceDate);
			if(!File.Exists(filePath))
			{
				throw new Exceptions.FileNotFoundException("HR.Load処理中に指定されたファイルは見つかりませんでした。指定されたファイルパス：" + filePath);
			}
			// Uses the same encoding as Save so that lines read back the way they were written.
			using (StreamReader sr = new StreamReader(filePath, Encoding.Default))
			{
				while(sr.Peek() != -1)
				{
					string line = sr.ReadLine();
					if(line.Length != 0)
					{
						this.Insert(new HRClass(line));
					}
				}
			}
		}

		public void Save()
		{
			StringBuilder data = new StringBuilder();
			foreach (HRClass hr in this)
			{
				// Line breaks inside a record are removed so that each record stays on one line
				// and Load reads back the same count. A null Record throws here.
				data.AppendLine(hr.Record.Replace("\r\n", "").Replace("\r", "").Replace("\n", ""));
			}
			// Only an empty collection reaches this, because even an empty Record adds a line
			// break.
			if(data.Length == 0)
			{
				throw new Exceptions.DataNullException("HR.Save処理中にデータがないため保存処理を実行できません。");
			}
			File.WriteAllText(GetFilePath(raceDate), data.ToString(), Encoding.Default);
		}

		/// <summary>
		/// 例外クラス群
		/// </summary>
		public class Exceptions
		{
			public class HRCollectionExceptions : JVExceptions.Exception.ExceptionClass
			{
				public HRCollectionExceptions(){}
				public HRCollectionExceptions(string message) : base(message){}
			}
			public class FileNotFoundException : Exceptions.HRCollectionExceptions
			{
				public const string MESSAGE = "指定されたファイルが見つかりません。";
				public FileNotFoundException() : base(MESSAGE){}
				public FileNotFoundException(string message) : base(message){}
			}
			public class DataNullException : Exceptions.HRCollectionExceptions
			{
				public const string MESSAGE = "データがありません。";
				public DataNullException() : base(MESSAGE){}
				public DataNullException(string message) : base(message){}
			}
		}
	}
}
