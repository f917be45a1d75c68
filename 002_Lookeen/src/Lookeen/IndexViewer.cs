namespace Lookeen
{
    /// <summary>
    /// The UI sink of the indexer core: every status that ApplicationBase reports goes through it.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public interface IndexViewer
    {
        void ShowStatusCT(string s);
        void SetNotifyIconStateIndexing(bool p);
        TaskMessage AddTaskMessageCT(string p, MessageState messageState, string progress);
        void RefreshTaskMessageCT(TaskMessage tm);
        void ShowProgressCT(int max, int count);
        void ShowJobFinishedCT(string status);
        void Debug(string p);
    }
}
