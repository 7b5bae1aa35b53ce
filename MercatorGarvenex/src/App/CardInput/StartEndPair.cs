/*
 * Takes the first two array elements as first and second, and ignores any further elements.
 */
namespace App.CardInput
{
	internal class StartEndPair
	{
		internal string first;
		internal string second;
		public StartEndPair(string[] StartEnd)
		{
			first = StartEnd[0];
			second = StartEnd[1];
		}
	}
}
