/*
 * Runs an interactive loop that draws a cyan option menu, reads one key, clears the screen and
 * calls the scenario method on a new RouteTest that matches digits 1 to 6. Any exception from that
 * work is caught and printed with its type, message and stack trace, and the loop then redraws the
 * menu. Only the Escape branch sets the flag that ends the loop.
 */
using System;
using DorraNia.RoutingEngine.Abstract;
using DorraNia.RoutingEngine.Model;

namespace HelloWorldRouting
{
    /// <summary>
    /// Console menu that runs one routing scenario per key press until Escape is pressed.
    /// </summary>
    class Program 
    {       
        static void Main(string[] args)
        {
            // The only stop condition; a caught exception leaves it false, so a failing scenario
            // never ends the program.
            var exit = false;
            while(!exit)
            {
                // Set at the top of every pass, before any menu line is written, so the whole menu
                // is drawn in cyan.
                Console.ForegroundColor = ConsoleColor.Cyan;
                Console.WriteLine("_______________________________________________________________________________________________________");
                Console.WriteLine("OPTIONS");
                Console.WriteLine("Press 1 - Single message, Id by content, validate content, single transform, single delivery");
                Console.WriteLine("Press 2 - Single message, Id by source, validate content, single transform, single delivery");
                Console.WriteLine("Press 3 = Single message, Id by content, validate content, multiple transforms and multiple deliveries");
                Console.WriteLine("Press 4 = Single message - with an Id error");
                Console.WriteLine("Press 5 = Batch (2) messages - Id by content and source, validate contents, multiple (3) transforms and multiple (3) deliveries");
                Console.WriteLine("Press 6 = Batch (3) messages - To local disk, to Ftp and one with error.");
                Console.WriteLine("");
                Console.WriteLine("Press 0 = To clear screen");
                Console.WriteLine("Press escape to exit");
                Console.WriteLine("_______________________________________________________________________________________________________");
                // ReadKey echoes the pressed key, so the screen is cleared before any scenario
                // output is written.
                var userInput = Console.ReadKey();

                // The try covers the clear, the RouteTest construction and every branch, so a
                // failure in any of them is reported and the loop carries on.
                try
                {
                    Console.Clear();
                    // A fresh RouteTest per key press, so no scenario sees state left by an
                    // earlier one.
                    var tests = new RouteTest();                

                    // Keys other than 1 to 6, 0 and Escape match no branch and simply redraw the
                    // menu.
                    if (userInput.Key == ConsoleKey.D1)
                    {
                        // The checks are separate ifs rather than else-if, but a key has one
                        // ConsoleKey value, so at most one branch runs per pass.
                        tests.Test1();                
                    }

                    if (userInput.Key == ConsoleKey.D2)
                    {
                        tests.Test2();                
                    }

                    if (userInput.Key == ConsoleKey.D3)
                    {
                        tests.Test3();                
                    }

                    if (userInput.Key == ConsoleKey.D4)
                    {
                        tests.Test4();                
                    }

                    if (userInput.Key == ConsoleKey.D5)
                    {
                        tests.Test5();                
                    }

                    if (userInput.Key == ConsoleKey.D6)
                    {
                        tests.Test6();                
                    }   
                    
                    // Key 0 runs no scenario, so the menu is redrawn on an empty console.
                    if (userInput.Key == ConsoleKey.D0)
                    {
                        Console.Clear();
                    }                                    

                    if (userInput.Key == ConsoleKey.Escape)
                    {
                        // The flag is read by the while condition, so the program ends after this
                        // pass rather than at once.
                        exit = true;        
                    }
                }
                catch(Exception x)
                {
                    // The colour stays red until the next menu draw resets it to cyan.
                    Console.ForegroundColor = ConsoleColor.Red;
                    // Type, message and stack trace go on separate lines with blank lines between
                    // them, above the next menu.
                    Console.WriteLine("Exception : " + x.GetType().ToString());
                    Console.WriteLine("");
                    Console.WriteLine("Message : "  + x.Message);
                    Console.WriteLine("");
                    Console.WriteLine("Stacktrace : " + x.StackTrace);
                    Console.WriteLine("");
                }
            }
        }     
    }
}
