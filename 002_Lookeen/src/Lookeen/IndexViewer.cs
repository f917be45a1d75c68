namespace Lookeen
{
    /// <summary>
    /// The UI sink of the indexer core: every status that ApplicationBase reports goes through it.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public interface IndexViewer
    {
        void ShowStatusCT(string status);
        void SetNotifyIconStateIndexing(bool indexing);
        TaskMessage AddTaskMessageCT(string text, MessageState messageState, string progress);
        void RefreshTaskMessageCT(TaskMessage tm);
        void ShowProgressCT(int max, int count);
        void ShowJobFinishedCT(string status);
        void Debug(string text);
    }
}
