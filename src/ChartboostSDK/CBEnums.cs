/// CBEnums
///
/// Enums used within Chartboost.

namespace ChartboostSDK
{
	/// <summary>
	/// Level types use explicit values 1 to 5, so none maps to 0.
	/// </summary>
	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	}

	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}

	/// <summary>
	/// Status bar behaviors take implicit values 0, 1 and 2.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}

}
