// Stands in for the maker's AbLog library: a log that writes each entry as a line to the console.
using System;
using AbLog.Commons.Interfaces;

namespace AbLog
{
    public class ConsoleLog : IAbLog
    {
        public void Info(string message)
        {
            Console.WriteLine(message);
        }

        public void Error(Exception exception)
        {
            Console.WriteLine(exception);
        }
    }
}
