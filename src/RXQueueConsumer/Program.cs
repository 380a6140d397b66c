/*
 * Subscribes to a named queue through a reactive stream and prints each message's Id until Enter
 * is pressed.
 */
using System;
using Nirvana.Reactive;
using System.Reactive.Linq;

namespace GarnoNia.Nirvana.Samples
{
    public class RXQueueConsumer
    {
        private string url;
        private string queue;


        public RXQueueConsumer(string rname, string qname)
        {
            url = rname;
            queue = qname;
            // start blocks, so the constructor only returns after Enter is pressed and the session
            // has been disposed.
            start();
        }

        private void start()
        {

            using (Session session = new Session(url))
            {
                session.Initialize();
                IConsumer consumer = session.Queues.CreateConsumer(queue);
                var messageStream = NirvanaRx.ToObservable(consumer).Select(e=>e.Message);
                
                messageStream.Subscribe(ProcessMessage);
                // Blocks here to keep the session alive while messages arrive; leaving the using
                // block disposes it.
                Console.ReadLine();
                Console.WriteLine("Exiting the application");
                
            }
        }

        public void ProcessMessage(Message m)
        {
            Console.WriteLine("Message :"+ m.Id);
        }

        static void Main(string[] args)
        {
            // args[0] is the session URL and args[1] the queue name; fewer than two arguments
            // throws IndexOutOfRangeException.
            new RXQueueConsumer(args[0], args[1]);
        }

    }
}
