using System;

/// <summary>
/// This attribute is required when a method is to be called by the iOS SDK's P/Invoke
/// mechanism
/// </summary>
sealed public class MonoPInvokeCallbackAttribute : Attribute
{
	/// <summary>
	/// The constructor ignores its type argument; the attribute carries no data.
	/// </summary>
	public MonoPInvokeCallbackAttribute (Type type)
	{
	}
}
