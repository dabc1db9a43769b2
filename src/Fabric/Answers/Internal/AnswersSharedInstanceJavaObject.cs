using UnityEngine;

namespace Fabric.Answers.Internal
{
    /// <summary>
    /// Wrapper around the native singleton instance of Fabric Answers.
    /// </summary>
    class AnswersSharedInstanceJavaObject
    {
        AndroidJavaObject javaObject;

        public AnswersSharedInstanceJavaObject()
        {
            // This goes through the Android Java bridge, so it only works in an Android player.
            AndroidJavaClass javaClass = new AndroidJavaClass("com.crashlytics.android.answers.Answers");
            this.javaObject = javaClass.CallStatic<AndroidJavaObject>("getInstance");
        }

        /// <summary>
        /// Method to send an event to the Answers Shared Instance.
        /// </summary>
        /// <param name="methodName">Method to call on Answers.</param>
        /// <param name="eventInstance">Event to send.</param>
        public void Log(string methodName, AnswersEventInstanceJavaObject eventInstance)
        {
            // The Java method is found by name at run time. methodName must match an Answers
            // method that accepts this event object.
            this.javaObject.Call(methodName, eventInstance.javaObject);
        }
    }
}
