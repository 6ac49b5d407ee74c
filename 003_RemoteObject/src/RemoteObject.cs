/*
 * Holds a remotable object whose EventTrigger raises Click with an EventInfo that carries a
 * timestamp string, and a remotable ClientSide whose EventMethod prints that text.
 */
using System;

namespace RemoteObject
{
    public class RemObj : MarshalByRefObject
    { 
        public event InfoEventHandler Click;

        public RemObj()
        {
            Console.WriteLine("Uzak nesne için örnek oluşturuldu...");
        }
        public string RemMethod()
        {
            return "Uzak metod";
        }
        public void EventTrigger(string userName)
        {
            // With no subscriber, nothing runs, not even the log line.
            if (Click != null)
            {
                Console.WriteLine(userName + " sunucu üzerinde olay tetikledi..." + DateTime.Now.ToString());
                // Blocks the caller for ten seconds before Click is raised.
                System.Threading.Thread.Sleep(10000);
                // This timestamp is taken after the delay, so it is about ten seconds later than
                // the logged one.
                EventInfo eInfo = new EventInfo(DateTime.Now.ToString());
                Click(eInfo);
            }
        }
    }

    public class ClientSide : MarshalByRefObject
    {
        //MarshalByRefObject nesneleri remoting yoluyla client domain e aktarılabiliyor
        public void EventMethod(EventInfo eInf)
        {
            Console.WriteLine(eInf.Info);
        }
    }

    //delege
    public delegate void InfoEventHandler(EventInfo eInfo);


    //hadisede kullanılan argüman
    [Serializable]
    public class EventInfo
    {
        private string _info;
        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }
        public EventInfo(string inf)
        {
            _info = inf;
        }
    }
}
