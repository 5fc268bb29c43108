/*
 * Runs Workflow1 once, synchronously, passing "E" as its aFirstLetter input argument.
 */
using System.Collections.Generic;
using System.Activities;

namespace Lesson10
{
    class Program
    {
        static void Main(string[] args)
        {
            WorkflowInvoker.Invoke(new Workflow1(), new Dictionary<string, object> { { "aFirstLetter", "E" } } );
        }
    }
}
