/*
 * Pairs an end event with the sibling event that runs alongside it.
 */
namespace Battle
{
    public class InOutParamEndEvent
    {
        public Event anotherParentEvt; // 同时执行的兄弟事件
        public Event endEvt; // 结束事件本身（退出）
    }
}
