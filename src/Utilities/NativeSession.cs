namespace Utilities
{
    internal interface NativeSession
    {
        EntityBase.TriggerData GetTrigger();
        void SetTrigger(ref EntityBase.TriggerData trigger);
    }
}
