namespace JalveTia.Pool
{
    /// <summary>
    /// 对象池单元的状态：Idle 在池中闲置，Work 正在使用
    /// </summary>
    public class Pool_UnitState
    {
        public Pool_Type InPool = Pool_Type.Work;
    }
}
