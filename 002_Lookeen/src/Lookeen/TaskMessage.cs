namespace Lookeen
{
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public enum MessageState
    {
        Running,
        Finished
    }

    /// <summary>
    /// One job shown in the task list; the indexer core updates its state and progress.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public class TaskMessage
    {
        private MessageState _State = MessageState.Running;
        private string _Progress = "";

        public MessageState State
        {
            get { return _State; }
            set { _State = value; }
        }
        public string Progress
        {
            get { return _Progress; }
            set { _Progress = value; }
        }
    }
}
