/*
 * Applies remoting settings from a config file, then subscribes a ClientSide handler to RemObj's
 * Click event and triggers it.
 */
using System;
using RemoteObject;

namespace Client
{
	class Program
	{
		static void Main(string[] args)
		{
			System.Runtime.Remoting.RemotingConfiguration.Configure("..\\..\\ClientApp.config", false);

            RemObj rObj = new RemObj();
            ClientSide cSide = new ClientSide();
            rObj.Click += cSide.EventMethod;
            rObj.EventTrigger("Jordan");
            
			// Blocks until Enter is pressed, so the process stays open.
			Console.ReadLine();
		}
	}
}
