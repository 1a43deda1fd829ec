/*
 * Holds the jockey records for one race date as an ArrayList of KSClass, stored in a text file
 * named after that date. Load reads the file one line per record and takes the date from the file
 * name. Save writes each record's Record text as one line to a path. GetKSData finds a record by
 * jockey code. The parameterless Load and Save both build the path from raceDate, so it must be
 * set by the constructor, the RaceDate property or an earlier Load.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

using Ldl;
using Ldl.Path;
using Caldavio.Code;

namespace Caldavio.KS
{
	public class KSCollectionClass : System.Collections.ArrayList
	{
		#region インスタンス変数
		/// <summary>
		/// Date used to build the file path; Load(string) overwrites it with the date parsed from
		/// the file name.
		/// </summary>
		private System.DateTime raceDate;							// レース月日
		#endregion

		#region コンストラクタ
		/// <summary>
		/// Leaves raceDate at the default DateTime, so parameterless Load or Save would build a
		/// path from that default until RaceDate is set.
		/// </summary>
		public KSCollectionClass()
		{
		}

		public KSCollectionClass(DateTime raceDate)
		{
			this.raceDate = raceDate;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// Linear scan that keeps the first record whose JockeyCode equals the argument; when none
		/// matches it throws DataNotFoundException rather than returning null.
		/// </summary>
		public KSClass GetKSData(string jockeyCode)
		{
			KSClass ks = null;

			foreach(KSClass key in this)
			{
				if(key.JockeyCode == jockeyCode)
				{
					ks = key;
					break;
				}
			}
			if(ks == null)
			{
				string msg = "指定された騎手コードは見つかりませんでした。指定されたjockeyCode：" + jockeyCode;
				throw new Exceptions.DataNotFoundException(msg);
			}
			return ks;
		}

		/// <summary>
		/// ファイル名の取得
		/// </summary>
		/// <param name="raceDate">開催年月日</param>
		/// <returns>ファイル名</returns>
		public static string GetFileName(System.DateTime raceDate)
		{
			// The enum's ToString gives its member name, so the result is KS_, the date as
			// yyyy-MM-dd, then .txt; GetDateFromFileName relies on this layout.
			string filename	= string.Format("{0}_{1}.txt",RecordTypeIdClass.EnumerationRecordTypeId.KS.ToString(),raceDate.ToString("yyyy-MM-dd"));
			return filename;
		}

		/// <summary>
		/// ファイルパスの取得
		/// </summary>
		/// <param name="raceDate">開催月日</param>
		/// <returns>ファイルパス</returns>
		public static string GetFilePath(System.DateTime raceDate)
		{
			string	filename = GetFileName(raceDate);
			return Path.Combine(PathsClass.Folders.KS,filename);
		}

		#endregion

		#region メソッド
		/// <summary>
		/// 指定されたファイル名から開催年月日を取得
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <returns>開催年月日</returns>
		private System.DateTime GetDateFromFileName(string fileName)
		{
			// Skips the three-character "KS_" prefix and takes the ten date characters. A name
			// shorter than thirteen characters makes Substring throw before the try, so only an
			// unparsable date becomes FileNameInvalidException.
			string dateStr = fileName.Substring(3,10);		// yyyy-MM-dd
			DateTime dt = System.DateTime.MinValue;
			try
			{
				dt = System.Convert.ToDateTime(dateStr);
			}
			catch
			{
				throw new Exceptions.FileNameInvalidException("KS.GetDateFromFileName：指定されたファイル名が不正です。指定されたファイル名："+ fileName);
			}
			return dt;
		}

		public override void Clear()
		{
			base.Clear();
		}

		/// <summary>
		/// Appends at the end; unlike ArrayList.Insert it takes no index.
		/// </summary>
		public void Insert(KSClass ks)
		{
			this.Add(ks);
		}

		/// <summary>
		/// ArrayList.Remove drops only the first matching element and does nothing when none
		/// matches.
		/// </summary>
		public void Remove(KSClass ks)
		{
			base.Remove(ks);
		}

		/// <summary>
		/// KS情報の取得(.Open()をそのまま使うことも可能)
		/// </summary>
		public void Load()
		{
			string filePath =  GetFilePath(raceDate);
			Load(filePath);
		}

		public void Load(string filePath)
		{
			if(!File.Exists(filePath))
			{
				string msg = "KS.Load処理中に指定されたファイルは見つかりませんでした。指定されたファイルパス："+ filePath;
				throw new Exceptions.FileNotFoundException(msg);
			}

			string filename		= Path.GetFileName(filePath);
			// The date is parsed from the file name, so a file whose name breaks the KS_yyyy-MM-dd
			// pattern fails here before any line is read.
			this.raceDate = GetDateFromFileName(filename);

			// Records are appended to whatever the list already holds, so calling Load twice
			// duplicates them unless Clear runs first. Empty lines are skipped, and the encoding
			// matches the one Save writes with.
			using (StreamReader sr = new StreamReader(filePath,Encoding.Default))
			{
				while(sr.Peek() != -1)
				{
					string line = sr.ReadLine();
					if(line.Length != 0)
					{
						KSClass ks = new KSClass(line);
						this.Insert(ks);
					}
				}
			}
		}

		public void Save()
		{
			string filePath =  GetFilePath(raceDate);
			Save(filePath);
		}

		public void Save(string filePath)
		{
			string data = "";
			using(System.IO.StringWriter sw = new System.IO.StringWriter())
			{
				foreach (Caldavio.KS.KSClass ks in this)
				{
					if(ks != null)
					{
						string str = ks.Record;
						// Line breaks inside a record are removed so each record stays on exactly
						// one line, matching Load's one-record-per-line reading.
						str = str.Replace("\r\n","");
						str = str.Replace("\r","");
						str = str.Replace("\n","");
						sw.WriteLine(str);
					}
				}
				data = sw.ToString();
			}

			// Checked before the file is opened, so an empty or all-null list throws
			// DataNullException and leaves any existing file untouched.
			if(data.Length == 0)
			{
				string msg = "KS.Save処理中にデータがないため保存処理を実行できません。";
				throw new Exceptions.DataNullException(msg);
			}

			// With append set to false, the file is overwritten rather than extended.
			using (StreamWriter sw = new StreamWriter(filePath,false,System.Text.Encoding.Default))
			{
				sw.Write(data);								// 改行コードを修正したものを書き込む
			}
		}

		/// <summary>
		/// レース月日
		/// </summary>
		public System.DateTime RaceDate
		{
			set{raceDate =value;}
			get{return raceDate;}
		}
		#endregion

		/// <summary>
		/// 例外クラス群
		/// </summary>
		public class Exceptions
		{
			/// <summary>
			/// KSコレクション例外の基底クラス
			/// </summary>
			public class KSCollectionExceptions : JVExceptions.Exception.ExceptionClass
			{
				/// <summary>
				/// Base of the nested exceptions, so a caller can catch every collection error with
				/// one clause.
				/// </summary>
				public KSCollectionExceptions(){}
				public KSCollectionExceptions(string message) : base(message){}
			}
			/// <summary>
			/// 指定ファイルが見つからない場合にスローされる例外クラス
			/// </summary>
			public class FileNotFoundException : Exceptions.KSCollectionExceptions
			{
				public const string MESSAGE = "指定されたファイルが見つかりません。";
				public FileNotFoundException() : base(MESSAGE){}
				public FileNotFoundException(string message) : base(message){}
			}
			/// <summary>
			/// 指定されたファイル名が不正です。
			/// </summary>
			public class FileNameInvalidException : Exceptions.KSCollectionExceptions
			{
				public const string MESSAGE = "指定されたファイル名が不正です。";
				public FileNameInvalidException() : base(MESSAGE){}
				public FileNameInvalidException(string message) : base(message){}
			}
			/// <summary>
			/// 指定された騎手コードのデータはありません。
			/// </summary>
			public class DataNotFoundException : Exceptions.KSCollectionExceptions
			{
				public const string MESSAGE = "指定された騎手コードのデータはありません。";
				public DataNotFoundException() : base(MESSAGE){}
				public DataNotFoundException(string message) : base(message){}
			}
			/// <summary>
			/// データがありません。保存できません。
			/// </summary>
			public class DataNullException : Exceptions.KSCollectionExceptions
			{
				public const string MESSAGE = "データがありません。";
				public DataNullException() : base(MESSAGE){}
				public DataNullException(string message) : base(message){}
			}
		}
    }
}
