/*
 * Runs six console demonstrations of the routing engine while also acting as its logger. Each test
 * builds one or more DataPacket objects, then RoutingRule objects that pair an identifier and a
 * validator with RoutingDestination entries, each holding a transformer and a delivery mechanism.
 * The rules are fully assembled into a list before a RoutingEngine is constructed with this
 * instance as the Ilogger and Route is called, either with one packet or with a list. The three
 * Write methods set a console color and print one line, so engine messages and test banners share
 * the same console.
 */
using System;
using System.Collections.Generic;
using HelloWorldRouting.MyRoutingClasses.Message1;
using HelloWorldRouting.MyRoutingClasses.Message2;
using DorraNia.RoutingEngine.Abstract;
using DorraNia.RoutingEngine.Concerete;
using DorraNia.RoutingEngine.Interface;
using DorraNia.RoutingEngine.Model;
using DorraNia.RoutingEngine.Persisters;

namespace HelloWorldRouting
{
    /// <summary>
    /// Demonstration programs...
    /// </summary>
    public class RouteTest : Ilogger
    {
        /// <summary>
        /// On the single-rule path, for this packet the identifier finds "123", ValidateMessage1
        /// counts five comma fields, and TransformMessage1ToPipeFormat yields "123|Hello
        /// World|Alex|Sam|Doe" for the file destination.
        /// </summary>
        public void Test1()
        {
            WriteAlert("Executing Test - Single message, Id by content, validate content, single transform, single delivery");   

            DataPacket dataPacket = new DataPacket();
            dataPacket.Source = new Uri("http:\\\\www.routing-demo.example");
            // Five comma-separated fields with "123" first, which is the shape the Message1
            // identifier, validator and both transformers expect.
            dataPacket.Content = "123,Hello World,Alex,Sam,Doe";
            var rules = new List<RoutingRule>();

            RoutingRule rule = new RoutingRule();
            rule.RuleId = 1;
            rule.RuleDescription = "Single message, Id by content, single transform, single delivery";
            // The target is compared case-insensitively anywhere in the content, so "9123,..."
            // would match as well as a leading id.
            rule.IdentifierInstance = new IdentifyMessage1RuleByContent("123");
            rule.ValidatorInstance = new ValidateMessage1();

            var processInstanceForRouteInfo = new RoutingDestination();
            processInstanceForRouteInfo.TransformerInstance = new TransformMessage1ToPipeFormat();
            // This is a verbatim string, so the backslashes in the Windows path are literal.
            processInstanceForRouteInfo.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test1\transform1.txt");            
            rule.Destinations.Add(processInstanceForRouteInfo);

            rules.Add(rule);

            // Passing this gives the engine the console-based Ilogger implemented below; the rule
            // list is complete before the engine is built.
            var engine = new DorraNia.RoutingEngine.RoutingEngine(this, rules);
            engine.Route(dataPacket);         
        }

        /// <summary>
        /// Uses the same packet and destination as Test1, but the rule is chosen by source instead
        /// of content; the identifier receives the same text used to build dataPacket.Source.
        /// </summary>
        public void Test2()
        {
            WriteAlert("Executing Test - Single message, Id by source, validate content, single transform, single delivery"); 

            DataPacket dataPacket = new DataPacket();
            dataPacket.Source = new Uri("http:\\\\www.routing-demo.example");
            dataPacket.Content = "123,Hello World,Alex,Sam,Doe";
            var rules = new List<RoutingRule>();

            RoutingRule rule = new RoutingRule();
            rule.RuleId = 1;
            rule.RuleDescription = "Single message, Id by source, validate content, single transform, single delivery";
            rule.IdentifierInstance = new IdentifyBySource("http:\\\\www.routing-demo.example");
            rule.ValidatorInstance = new ValidateMessage1();

            var processInstanceForRouteInfo = new RoutingDestination();
            processInstanceForRouteInfo.TransformerInstance = new TransformMessage1ToPipeFormat();
            processInstanceForRouteInfo.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test2\rule1_transform1.txt");            
            rule.Destinations.Add(processInstanceForRouteInfo);

            rules.Add(rule);

            var engine = new DorraNia.RoutingEngine.RoutingEngine(this, rules);
            engine.Route(dataPacket); 
        }

        /// <summary>
        /// One rule has two destinations: the pipe transformer produces "123|Hello
        /// World|Alex|Sam|Doe" for transform1, and the key=value transformer produces "{id=123,
        /// title=Hello World, Name=Alex, MiddleName=Sam, Surname=Doe}" for transform2.
        /// </summary>
        public void Test3()
        {
            WriteAlert("Executing Test - Single message, Id by content, validate content, multiple transforms and multiple deliveries");   

            DataPacket dataPacket = new DataPacket();
            dataPacket.Source = new Uri("http:\\\\www.routing-demo.example");
            dataPacket.Content = "123,Hello World,Alex,Sam,Doe";
            var rules = new List<RoutingRule>();

            RoutingRule rule = new RoutingRule();
            rule.RuleId = 1;
            rule.RuleDescription = "Single message, Id by content, validate content, multiple transforms and multiple deliveries";
            rule.IdentifierInstance = new IdentifyMessage1RuleByContent("123");
            rule.ValidatorInstance = new ValidateMessage1();

            var processInstanceForRouteInfo = new RoutingDestination();
            processInstanceForRouteInfo.TransformerInstance = new TransformMessage1ToPipeFormat();
            processInstanceForRouteInfo.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test3\rule1_transform1.txt");            
            rule.Destinations.Add(processInstanceForRouteInfo);

            var processInstanceForRouteInfo2 = new RoutingDestination();
            processInstanceForRouteInfo2.TransformerInstance = new TransformMessage1ToJson();
            processInstanceForRouteInfo2.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test3\rule1_transform2.txt");            
            rule.Destinations.Add(processInstanceForRouteInfo2);     

            rules.Add(rule);
            rules.Add(rule);

            var engine = new DorraNia.RoutingEngine.RoutingEngine(this, rules);
            engine.Route(dataPacket);                   
        }

        /// <summary>
        /// Identification fails here because the content holds no "123", so
        /// IdentifyMessage1RuleByContent returns false; the content also has no commas, so
        /// ValidateMessage1 would see only one field.
        /// </summary>
        public void Test4()
        {
            WriteAlert("Executing Test - Single message - with an Id error");   

            DataPacket dataPacket = new DataPacket();
            dataPacket.Source = new Uri("http:\\\\www.routing-demo.example");
            dataPacket.Content = "@#$@#$@$@adada";
            var rules = new List<RoutingRule>();

            RoutingRule rule = new RoutingRule();
            rule.RuleId = 1;
            rule.RuleDescription = "Single message - with an error";
            rule.IdentifierInstance = new IdentifyMessage1RuleByContent("123");
            rule.ValidatorInstance = new ValidateMessage1();

            var processInstanceForRouteInfo = new RoutingDestination();
            processInstanceForRouteInfo.TransformerInstance = new TransformMessage1ToPipeFormat();
            processInstanceForRouteInfo.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test4\rule1_transform1.txt");            
            rule.Destinations.Add(processInstanceForRouteInfo);

            rules.Add(rule);

            var engine = new DorraNia.RoutingEngine.RoutingEngine(this, rules);
            engine.Route(dataPacket);            
        }

        /// <summary>
        /// Routes a batch through the list overload of Route. Each packet fits one rule: the comma
        /// record contains "123" and has five comma fields, while the pipe record lacks "123" but
        /// has a source built from the text rule2's identifier is given, plus five pipe fields.
        /// </summary>
        public void Test5()
        {
            WriteAlert("Executing Test - Batch (2) messages - Id by content and source, validate contents, multiple (3) transforms and multiple (3) deliveries"); 

            DataPacket dataPacket = new DataPacket();
            // Rule 1 identifies by content, so the missing source does not affect its match on
            // this packet.
            dataPacket.Source = null;
            dataPacket.Content = "123,Hello World,Alex,Sam,Doe";

            DataPacket dataPacket2 = new DataPacket();
            dataPacket2.Source = new Uri("http:\\\\www.routing-demo.example");
            // This is a pipe-delimited version of the same record with id 234, so rule 1's "123"
            // content match does not fire for it.
            dataPacket2.Content = "234|Hello World|Alex|Sam|Doe";
            
            var rules = new List<RoutingRule>();

            RoutingRule rule = new RoutingRule();
            rule.RuleId = 1;
            rule.RuleDescription = "Batch messages - Id by content validate contents, multiple (2) transforms and multiple (2) deliveries";
            rule.IdentifierInstance = new IdentifyMessage1RuleByContent("123");
            rule.ValidatorInstance = new ValidateMessage1();

            var processInstanceForRouteInfo = new RoutingDestination();
            processInstanceForRouteInfo.TransformerInstance = new TransformMessage1ToPipeFormat();
            processInstanceForRouteInfo.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test5\rule1_transform1.txt");            
            rule.Destinations.Add(processInstanceForRouteInfo);

            var processInstanceForRouteInfo2 = new RoutingDestination();
            processInstanceForRouteInfo2.TransformerInstance = new TransformMessage1ToJson();
            processInstanceForRouteInfo2.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test5\rule1_transform2.txt");                 
            rule.Destinations.Add(processInstanceForRouteInfo2);    
            rules.Add(rule);

            RoutingRule rule2 = new RoutingRule();
            rule2.RuleId = 2;
            rule2.RuleDescription = "Batch messages - Id by source, validate contents, single transforms and single delivery";
            rule2.IdentifierInstance = new IdentifyBySource("http:\\\\www.routing-demo.example");
            // ValidateMessage2 splits on pipes, matching dataPacket2's format;
            // TransformMessage2ToJson then gives "{id=234, title=Hello World, Name=Alex,
            // MiddleName=Sam, Surname=Doe}".
            rule2.ValidatorInstance = new ValidateMessage2();

            var processInstanceForRouteInfo2_1 = new RoutingDestination();
            processInstanceForRouteInfo2_1.TransformerInstance = new TransformMessage2ToJson();
            processInstanceForRouteInfo2_1.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test5\rule2_transform1.txt");            
            rule2.Destinations.Add(processInstanceForRouteInfo2_1);

            rules.Add(rule2);
                        
            var data = new List<DataPacket>();
            data.Add(dataPacket);
            data.Add(dataPacket2);

            var engine = new DorraNia.RoutingEngine.RoutingEngine(this, rules);
            // Route gets both packets and both rules at once; its return value is not used here.
            engine.Route(data);                   
        }        

        /// <summary>
        /// Runs a batch of three in which the third packet has no "123" and no delimiters, so rule
        /// 1's content identifier rejects it; rule 2's destination delivers over FTP instead of to
        /// disk.
        /// </summary>
        public void Test6()
        {
            WriteAlert("Executing Test - Batch (3) messages - 2 succeed and 1 failure.");   

            DataPacket dataPacket = new DataPacket();
            dataPacket.Source = null;
            dataPacket.Content = "123,Hello World,Alex,Sam,Doe";

            DataPacket dataPacket2 = new DataPacket();
            dataPacket2.Source = new Uri("http:\\\\www.routing-demo.example");
            dataPacket2.Content = "234|Hello World|Alex|Sam|Doe";
            
            DataPacket dataPacket3 = new DataPacket();
            dataPacket3.Source = null;
            dataPacket3.Content = "@#$@#$@$@adada";
            
            var rules = new List<RoutingRule>();

            RoutingRule rule = new RoutingRule();
            rule.RuleId = 1;
            rule.RuleDescription = "Rule 1 - CSV file Identify by content, Transform to 2 locations";
            rule.IdentifierInstance = new IdentifyMessage1RuleByContent("123");
            rule.ValidatorInstance = new ValidateMessage1();

            var processInstanceForRouteInfo = new RoutingDestination();
            processInstanceForRouteInfo.TransformerInstance = new TransformMessage1ToPipeFormat();
            processInstanceForRouteInfo.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test6\rule1-transform1.txt");                        
            rule.Destinations.Add(processInstanceForRouteInfo);

            var processInstanceForRouteInfo2 = new RoutingDestination();
            processInstanceForRouteInfo2.TransformerInstance = new TransformMessage1ToJson();
            processInstanceForRouteInfo2.DeliveryMechanismInstance = new WriteFileToDisk(@"c:\tests\test6\rule1-transform2.txt");                            
            rule.Destinations.Add(processInstanceForRouteInfo2);    
            rules.Add(rule);

            RoutingRule rule2 = new RoutingRule();
            rule2.RuleId = 2;
            rule2.RuleDescription = "Rule 2 - CSV file identified by source, transform to 1 locations";
            rule2.IdentifierInstance = new IdentifyBySource("http:\\\\www.routing-demo.example");
            rule2.ValidatorInstance = new ValidateMessage2();

            var processInstanceForRouteInfo3 = new RoutingDestination();
            processInstanceForRouteInfo3.TransformerInstance = new TransformMessage2ToJson();
            // The FTP target URI and password come from the FTP_SERVER_FILE and FTP_PASSWORD
            // environment variables, falling back to the inline literals when either is unset; the
            // user name is fixed.
            processInstanceForRouteInfo3.DeliveryMechanismInstance = 
                new WriteFileToFtp(new Uri(Environment.GetEnvironmentVariable("FTP_SERVER_FILE") ?? @"ftp://203.0.113.10/Upload/rule2-transform1.json"), "FtpAdmin", Environment.GetEnvironmentVariable("FTP_PASSWORD") ?? "<FTP_PASSWORD>");            
            rule2.Destinations.Add(processInstanceForRouteInfo3);

            rules.Add(rule2);
                        
            var data = new List<DataPacket>();
            data.Add(dataPacket);
            // The unmatched packet sits between the two valid ones, so the batch order is packet
            // 1, packet 3, packet 2.
            data.Add(dataPacket3);
            data.Add(dataPacket2);
            
            var engine = new DorraNia.RoutingEngine.RoutingEngine(this, rules);
            // Unlike the other tests, the batch result is kept; each item is read as a tuple whose
            // Item2 is a packet and whose Item1 is printed as the processed value.
            var result = engine.Route(data);     

            WriteInformation("Results:");
            foreach(var rslt in result)
            {
                // For the first packet this prints "123,Hello World,Alex,Sam,Doe, processed ="
                // followed by Item1's text.
                WriteInformation(rslt.Item2.Content + ", processed =" + rslt.Item1.ToString()); 
            }   
            // A blank line separates this summary from any later console output.
            WriteInformation("");           
        }


        /// <summary>
        /// Each writer sets the console foreground color and never restores it, so any later
        /// console output keeps the last color used; errors print in red.
        /// </summary>
        public void WriteError(string line)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(line);
        }   

        /// <summary>
        /// Alerts, used here for the test banners, print in dark yellow.
        /// </summary>
        public void WriteAlert(string line)
        {
            Console.ForegroundColor = ConsoleColor.DarkYellow;
            Console.WriteLine(line);
        }   

        /// <summary>
        /// Information lines, including the results summary, print in white.
        /// </summary>
        public void WriteInformation(string line)
        {
            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine(line);
        }   
    }
}
