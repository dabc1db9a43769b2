// Stand-in for the Answers analytics SDK's event (outside code, not to be had here): an event that
// holds its Java object for the bridge.
using UnityEngine;

namespace Fabric.Answers.Internal
{
	public class AnswersEventInstanceJavaObject
	{
		public AndroidJavaObject javaObject;

		public AnswersEventInstanceJavaObject(string eventType)
		{
			javaObject = new AndroidJavaObject("com.crashlytics.android.answers." + eventType);
		}
	}
}
