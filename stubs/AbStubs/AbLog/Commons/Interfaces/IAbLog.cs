// Stands in for the maker's AbLog library: only the members that the project calls.
using System;

namespace AbLog.Commons.Interfaces
{
    public interface IAbLog
    {
        void Info(string message);

        void Error(Exception exception);
    }
}
