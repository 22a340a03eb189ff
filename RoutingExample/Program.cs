using System;

namespace RoutingExample
{
    /// <summary>
    /// Routes three messages through the generic engine: one for each rule and one that no rule identifies.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            var rules = ExampleRules.Create(new ConsoleTransfer("Comma transfer"), new ConsoleTransfer("Pipe transfer"));
            var engine = new RoutingEngine.RoutingEngine(rules);

            foreach (var message in new[] { "123,Hello World,Alex", "234|Hello World|Sam", "Hello World" })
            {
                try
                {
                    engine.RouteMessage(message);
                }
                catch (Exception x)
                {
                    Console.WriteLine("Error for '" + message + "': " + x.Message);
                }
            }
        }
    }
}
