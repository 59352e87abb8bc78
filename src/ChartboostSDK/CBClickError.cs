/*
 * Integer codes for the ways an ad click can fail, numbered 0 to 3.
 */
namespace ChartboostSDK
{
	public enum CBClickError : int
	{
		
		UriInvalid = 0,
		
		UriUnrecognized = 1,
		
		AgeGateFailure = 2,
		
		Internal = 3
	}
}
