/*
 * Stands in for the phone and its renderer: starts the app as a phone would (a tablet with
 * --tablet), prints the page on top as text and reads the user's commands, one a line, from
 * standard input until quit or the end of the input.
 */
using System;
using System.Linq;

namespace PhoneHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var phone = new Phone(args.Contains("--tablet"));
            Console.WriteLine(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line.Trim());
                if (!phone.Run(line))
                    break;
                Console.WriteLine(phone.Screen());
            }
        }
    }
}
