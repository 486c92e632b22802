/*
 * Aspect attribute whose WorksBefore handler sets Cancel on the invocation context when the call
 * has no arguments, and otherwise calls Proceed.
 */
namespace ConsoleApplication1.Attributes
{
    using Crow.Library.Aspects.Attributes;
    using Crow.Library.Foundation.Common.Aspects;

    public sealed class RuleValidationAttribute : AspectAttributeBase
    {
        [WorksBeforeAttribute]
        public void MethodExecuting(IMethodInvocationContext context)
        {
            if (context.Args.Length == 0)
            {
                context.Cancel = true;
                // Returning here skips Proceed, so a zero-argument call is never passed on.
                return;
            }

            context.Proceed();
        }
    }
}
