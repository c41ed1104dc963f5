// Stand-in for Fabric Answers analytics: a custom event is written to the log.
using UnityEngine;

namespace Fabric.Answers
{
    public static class Answers
    {
        public static void LogCustom(string eventName) => Debug.Log("Answers: " + eventName);
    }
}
