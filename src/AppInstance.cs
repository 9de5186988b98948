/*
 * Lazily creates a single shared AppInstance on first request and returns it on every later call.
 */
using UnityEngine;

public class AppInstance 
{
	static AppInstance instance_;

	public static AppInstance sharedInstance()
	{
		if (instance_ == null)
			instance_ = new AppInstance();
		return instance_;
	}

}
