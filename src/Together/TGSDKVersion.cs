/*
 * Holds the SDK version string as a static field.
 */
namespace Together
{
	public class TGSDKVersion
	{
		public TGSDKVersion ()
		{
		}

		public static string TGSDKVERSION = "1.8.1";


	}
}
