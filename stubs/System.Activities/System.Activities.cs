// Stand-in for .NET Framework's Windows Workflow Foundation 4 (System.Activities), which neither
// Mono nor any served package has. It runs only what Workflow1.xaml holds: a Sequence with
// variables, InvokeMethod, ForEach and WriteLine, and the expressions "[name]",
// "[name.Property]" and "[New TypeName()]". It has no designer, persistence, tracking,
// bookmarks or scheduler: activities run one after another on the caller's thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities.Statements")]

namespace System.Activities
{
    public static class WorkflowInvoker
    {
        /// <summary>
        /// In WF4, this overload returns the workflow's output arguments as a dictionary. This stub
        /// returns nothing, so the caller cannot read any outputs.
        /// </summary>
        public static void Invoke(Activity workflow, IDictionary<string, object> inputs)
        {
            workflow.Execute(new ActivityContext(workflow.GetType().Assembly, inputs));
        }
    }

    // The named values a workflow sees: its inputs, variables and delegate arguments.
    internal class ActivityContext : Dictionary<string, object>
    {
        internal ActivityContext(Assembly assembly, IDictionary<string, object> inputs) : base(inputs)
        {
            Assembly = assembly;
        }

        // Where "[New TypeName()]" looks for TypeName.
        internal Assembly Assembly { get; private set; }
    }

    [ContentProperty("Implementation")]
    public abstract class Activity
    {
        public Activity Implementation { get; set; }

        internal virtual void Execute(ActivityContext context)
        {
            Implementation.Execute(context);
        }
    }

    public class Variable
    {
        public string Name { get; set; }
    }

    [ContentProperty("ExpressionText")]
    public abstract class Argument
    {
        // "[expression]", as the markup writes it.
        public string ExpressionText { get; set; }

        internal string Expression
        {
            get { return ExpressionText.Trim().TrimStart('[').TrimEnd(']'); }
        }
    }

    [TypeConverter(typeof(ArgumentConverter<InArgument>))]
    public class InArgument : Argument
    {
        internal object Evaluate(ActivityContext context)
        {
            if (Expression.StartsWith("New "))
            {
                string typeName = Expression.Substring("New ".Length).TrimEnd('(', ')');
                return Activator.CreateInstance(context.Assembly.GetTypes().Single(t => t.Name == typeName));
            }
            string[] names = Expression.Split('.');
            object value = context[names[0]];
            foreach (string property in names.Skip(1))
            {
                value = value.GetType().GetProperty(property).GetValue(value);
            }
            return value;
        }
    }

    public class InArgument<T> : InArgument
    {
    }

    [TypeConverter(typeof(ArgumentConverter<OutArgument>))]
    public class OutArgument : Argument
    {
        internal void Set(ActivityContext context, object value)
        {
            context[Expression] = value;
        }
    }

    // Makes an argument from the "[expression]" text of a markup attribute.
    public class ArgumentConverter<T> : TypeConverter where T : Argument, new()
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return new T { ExpressionText = (string)value };
        }
    }

    public class DelegateInArgument
    {
        public string Name { get; set; }
    }

    [ContentProperty("Handler")]
    public class ActivityAction
    {
        public DelegateInArgument Argument { get; set; }
        public Activity Handler { get; set; }
    }
}

namespace System.Activities.Statements
{
    [ContentProperty("Activities")]
    public class Sequence : Activity
    {
        public Collection<Variable> Variables { get; } = new Collection<Variable>();
        public Collection<Activity> Activities { get; } = new Collection<Activity>();

        internal override void Execute(ActivityContext context)
        {
            foreach (Variable variable in Variables)
            {
                // Here, Variable is untyped and every variable starts as null. In WF4, a
                // Variable<T> starts at its Default value or at default(T).
                context[variable.Name] = null;
            }
            foreach (Activity activity in Activities)
            {
                activity.Execute(context);
            }
        }
    }

    [ContentProperty("Parameters")]
    public class InvokeMethod : Activity
    {
        public string MethodName { get; set; }
        public InArgument TargetObject { get; set; }
        public Collection<InArgument> Parameters { get; } = new Collection<InArgument>();
        public OutArgument Result { get; set; }

        internal override void Execute(ActivityContext context)
        {
            object target = TargetObject.Evaluate(context);
            object[] parameters = Parameters.Select(p => p.Evaluate(context)).ToArray();
            // In WF4, Result is optional and TargetType allows static calls. This stub calls Set
            // on Result unconditionally and only calls instance methods on TargetObject, so every
            // InvokeMethod needs both a Result and a TargetObject.
            Result.Set(context, target.GetType().GetMethod(MethodName).Invoke(target, parameters));
        }
    }

    [ContentProperty("Body")]
    public class ForEach : Activity
    {
        public InArgument Values { get; set; }
        public ActivityAction Body { get; set; }

        internal override void Execute(ActivityContext context)
        {
            foreach (object value in (IEnumerable)Values.Evaluate(context))
            {
                context[Body.Argument.Name] = value;
                Body.Handler.Execute(context);
            }
        }
    }

    public class WriteLine : Activity
    {
        public InArgument Text { get; set; }

        internal override void Execute(ActivityContext context)
        {
            Console.Out.WriteLine(Text.Evaluate(context));
        }
    }
}
