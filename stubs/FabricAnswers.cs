// Stand-in for Fabric Answers: the analytics service can't be had here, so each event's name is
// written on a line of its own on the console.
using System;

namespace Fabric.Answers
{
    public class Answers
    {
        public static void LogCustom(string eventName)
        {
            Console.WriteLine(eventName);
        }
    }
}
