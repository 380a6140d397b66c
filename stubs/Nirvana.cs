// Stand-in for the Universal Messaging client and realm: realm = folder, queue = file, message = line.
using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;

namespace Nirvana.Reactive
{
    public record Message(int Id);

    public record MessageEvent(Message Message);

    public interface IConsumer
    {
        string Path { get; }
    }

    record Consumer(string Path) : IConsumer;

    public class Session : IDisposable
    {
        private string realm;

        public Session(string rname)
        {
            realm = rname;
        }

        public Session Queues => this;

        public void Initialize()
        {
            if (!Directory.Exists(realm))
            {
                throw new DirectoryNotFoundException(realm);
            }
        }

        public IConsumer CreateConsumer(string qname)
        {
            return new Consumer(realm + "/" + qname);
        }

        public void Dispose()
        {
        }
    }

    public static class NirvanaRx
    {
        public static IObservable<MessageEvent> ToObservable(IConsumer consumer)
        {
            var read = 0;
            return Observable.Interval(TimeSpan.FromSeconds(0.2)).StartWith(0)
                .SelectMany(t => File.ReadAllLines(consumer.Path).Skip(read))
                .Select(line => new MessageEvent(new Message(read++)));
        }
    }
}
