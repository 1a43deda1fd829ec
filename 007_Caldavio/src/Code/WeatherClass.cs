/*
 * Holds one weather value as an enum and renders it through a label array indexed by the enum's
 * integer value.
 */
using System.ComponentModel;

namespace Caldavio.Code
{
	public class WeatherClass
	{
		public enum EnumerationWeather
		{
			None = 0,
			Fine,
			Cloudy,
			Rainy,
			Drizzle,
			Snow,
			LightSnow
		}

		private EnumerationWeather weatherEnumeration = EnumerationWeather.None;

		/// <summary>
		/// Seven labels for the seven enum members, in enum order; index 0 is the label for None.
		/// </summary>
		private string[] weatherStrings = {"未設定", "晴", "曇", "雨", "小雨", "雪", "小雪"};

		public WeatherClass()
		{
		}

		public WeatherClass(EnumerationWeather weatherEnumeration)
		{
			this.weatherEnumeration = weatherEnumeration;
		}
		
		public WeatherClass(int weatherEnumerationInt)
		{
			// Unchecked cast: values outside 0 to 6 are kept and make ToString throw
			// IndexOutOfRangeException.
			weatherEnumeration = (EnumerationWeather) weatherEnumerationInt;
		}

		public WeatherClass(string weatherEnumerationString)
		{
			TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(EnumerationWeather));
			// The enum converter parses a member name such as Rainy; text it cannot parse throws.
			weatherEnumeration = (EnumerationWeather) typeConverter.ConvertFromString((string) weatherEnumerationString);
		}
		
		public override string ToString()
		{
			return weatherStrings[(int) weatherEnumeration];
		}

		public string[] WeatherStrings
		{
			get
			{
				return weatherStrings;
			}
		}

		public EnumerationWeather WeatherEnumeration
		{
			get
			{
				return weatherEnumeration;
			}
		}
	}
}
