// Stand-in for Fabric's Answers analytics: a custom event is logged.
using System.Collections.Generic;
using UnityEngine;

namespace Fabric.Answers
{
    public static class Answers
    {
        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes)
        {
            Debug.Log("Answers event: " + eventName);
        }
    }
}
