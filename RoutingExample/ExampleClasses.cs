using System;
using System.Collections.Generic;
using RoutingEngine.Abstract;
using RoutingEngine.Model;

namespace RoutingExample
{
    /// <summary>
    /// Identifies a message by its separator, answering with the rule's id.
    /// </summary>
    public class SeparatorIdentifier : DataIdentifier<string>
    {
        readonly int ruleId;
        readonly char separator;

        public SeparatorIdentifier(int ruleId, char separator)
        {
            this.ruleId = ruleId;
            this.separator = separator;
        }

        protected override int? IdentifierData(string data)
        {
            return data.Contains(separator) ? ruleId : null;
        }
    }

    /// <summary>
    /// Accepts a message with exactly the given number of fields.
    /// </summary>
    public class FieldCountValidator : DataValidator<string>
    {
        readonly char separator;
        readonly int fields;

        public FieldCountValidator(char separator, int fields)
        {
            this.separator = separator;
            this.fields = fields;
        }

        protected override bool ValidateData(string data)
        {
            return data.Split(separator).Length == fields;
        }
    }

    /// <summary>
    /// Turns a message into one output per field.
    /// </summary>
    public class SplitTransformer : DataTransformer
    {
        readonly char separator;

        public SplitTransformer(int dataIdentifier, char separator) : base(dataIdentifier)
        {
            this.separator = separator;
        }

        public override IEnumerable<string> Transform(string data)
        {
            return data.Split(separator);
        }
    }

    /// <summary>
    /// Prints what it receives and keeps it, so the caller can see where each message went.
    /// </summary>
    public class ConsoleTransfer : DataTransfer
    {
        readonly string name;

        public ConsoleTransfer(string name)
        {
            this.name = name;
        }

        public List<string> Received { get; } = new List<string>();

        public override bool Send(int dataIdentifier, IEnumerable<string> data)
        {
            var line = "rule " + dataIdentifier + ": " + string.Join(" / ", data);
            Received.Add(line);
            Console.WriteLine(name + " received " + line);
            return true;
        }
    }

    public static class ExampleRules
    {
        /// <summary>
        /// Rule 1 takes comma-separated messages, rule 2 pipe-separated ones, each of three fields.
        /// </summary>
        public static List<RoutingRule> Create(DataTransfer commaTransfer, DataTransfer pipeTransfer)
        {
            return new List<RoutingRule> { Rule(1, ',', commaTransfer), Rule(2, '|', pipeTransfer) };
        }

        static RoutingRule Rule(int id, char separator, DataTransfer transfer)
        {
            return new RoutingRule
            {
                Id = id,
                identifier = new SeparatorIdentifier(id, separator),
                validator = new FieldCountValidator(separator, 3),
                destinations = new[] { new RuleDestination { Transformer = new SplitTransformer(id, separator), Transfer = transfer } }
            };
        }
    }
}
