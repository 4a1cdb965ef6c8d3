using UnityEngine;

namespace ChartboostSDK
{
	//Possible values for CBStatusBarBehavior
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Members number 0, 1, 2 in order, so reordering changes each int value.
		/// </summary>
		Ignore,
		RespectButtons,
		Respect 
	};
	
	/// <summary>
	/// Values are fixed at 1..5, so they do not depend on member order.
	/// </summary>
	public enum CBLevelType 
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5	
	};
	
	/// <summary>
	/// Click failure reasons, numbered from 0 in declaration order.
	/// </summary>
	public enum CBClickError
	{
		///
		/// The URI could not be opened, either because it does not exist or
		/// because it is malformed.
		///
		UriInvalid,
		
		///
		/// Although the URI exists, it could not be opened. The cause of this
		/// is platform dependant.
		///
		UriUnrecognized,
		
		///
		/// The age check failed when validating an age gate.
		///
		AgeGateFailure,
		
		///
		/// The display was clicked due to an internal Chartboost SDK error.
		///
		Internal
	};
}
