using JalveTia.Pool;

/// <summary>
/// 路上的道具（金元宝、猪），吃到后 restore 回池
/// </summary>
public class ItemInfo : Pooled_BehaviorUnit
{
    protected override void OnInitFirst() { }

    protected override void OnInitSecond() { }

    protected override void OnUpdate() { }
}
