// Stand-in for Unity's QueueMode (how Animation.PlayQueued queues a clip).
namespace UnityEngine
{
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
}
