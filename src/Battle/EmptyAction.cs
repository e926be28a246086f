namespace Battle
{
    /// <summary>
    /// Does nothing: a join point of a tree, ending as soon as every event it waits on has
    /// happened.
    /// </summary>
    public class EmptyAction : Action
    {
        public EmptyAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }
    }
}
