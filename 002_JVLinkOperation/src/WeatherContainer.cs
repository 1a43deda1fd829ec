namespace JVLinkOperation
{
    /// <summary>
    /// 天候の入物です。
    /// </summary>
	public class WeatherContainer
	{
		//--------------------------------------------------
		//定数・列挙型の定義
		//--------------------------------------------------
		/// <summary>
		/// 天候の列挙型です。
		/// </summary>
		public enum EnumerationWeather
		{
            /// <summary>
            /// 未設定
            /// </summary>
            None = 0,
            /// <summary>
            /// 晴
            /// </summary>
			Fine = 1,
            /// <summary>
            /// 曇
            /// </summary>
			Cloudy = 2,
            /// <summary>
            /// 雨
            /// </summary>
			Rainy = 3,
            /// <summary>
            /// 小雨
            /// </summary>
			Drizzle = 4,
            /// <summary>
            /// 雪
            /// </summary>
			Snow = 5,
            /// <summary>
            /// 小雪
            /// </summary>
			LightSnow = 6
		}

		//--------------------------------------------------
		//メンバ変数
		//--------------------------------------------------
		private EnumerationWeather weatherEnumeration;
		/// <summary>
		/// Index i holds the name for the enum value i, so this array and EnumerationWeather must
		/// stay in the same order.
		/// </summary>
		private string[] weatherStrings = new string[] {"未設定", "晴", "曇", "雨", "小雨", "雪", "小雪"};

		//--------------------------------------------------
		//コンストラクタ
		//--------------------------------------------------
        /// <summary>
        /// WeatherContainerクラスのインスタンスを初期化します。
        /// </summary>
		public WeatherContainer()
		{

		}

        /// <summary>
        /// WeatherContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="weatherEnumeration">天候</param>
		public WeatherContainer(EnumerationWeather weatherEnumeration)
		{
			this.weatherEnumeration = weatherEnumeration;
		}

        /// <summary>
        /// WeatherContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="weatherEnumerationInt">天候(int型)</param>
		public WeatherContainer(int weatherEnumerationInt)
		{
			// The cast does no range check. A value above 6 or below 0 makes ToString throw
			// IndexOutOfRangeException.
			this.weatherEnumeration = (EnumerationWeather)weatherEnumerationInt;
		}

        /// <summary>
        /// WeatherContainerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="weatherEnumerationString">天候(string型)</param>
		public WeatherContainer(string weatherEnumerationString)
		{
			// The converter accepts either the enum member name, such as "Fine", or its number as
			// text, such as "1". The Japanese names in weatherStrings are not accepted here, and
			// the converter throws on them.
			this.weatherEnumeration = (EnumerationWeather)System.ComponentModel.TypeDescriptor.GetConverter(typeof(WeatherContainer.EnumerationWeather)).ConvertFromString(weatherEnumerationString);
		}

		//--------------------------------------------------
		//メソッド
		//--------------------------------------------------
        /// <summary>
        /// オブジェクトの文字列表現を返します。
        /// </summary>
		public override string ToString()
		{
			return(this.weatherStrings[(int)this.weatherEnumeration]);
		}

		//--------------------------------------------------
		//プロパティ
		//--------------------------------------------------
        /// <summary>
        /// 天候名の配列を取得します。
        /// </summary>
		public string[] WeatherStrings
		{
			get
			{
				return(this.weatherStrings);
			}
		}

        /// <summary>
        /// 天候を取得します。
        /// </summary>
		public EnumerationWeather WeatherEnumeration
		{
			get
			{
				return(this.weatherEnumeration);
			}
		}
	}
}
