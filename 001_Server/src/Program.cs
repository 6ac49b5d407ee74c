/*
 * Loads .NET Remoting settings from a config file, then keeps serving until Enter is pressed.
 */
using System;

namespace Server
{
    class Program
    {
        static void Main(string[] args)
        {
            // The relative path resolves against the current working directory.
            System.Runtime.Remoting.RemotingConfiguration.Configure(@"..\..\ServerApp.config", false);
            Console.WriteLine("Sunucu dinlemede...");
            Console.WriteLine("-------------------");
            // Blocks so the process and its remoting channels stay alive.
            Console.ReadLine();
        }
    }
}
