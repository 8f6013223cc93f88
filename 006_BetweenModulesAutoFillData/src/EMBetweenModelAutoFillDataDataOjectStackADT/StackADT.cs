/*
 * A fixed-capacity array stack of objects, where N counts stored items and marks the next free
 * slot.
 */
using System;

namespace EMBetweenModelAutoFillDataDataOjectStackADT
{
    public class StackADT
    {
        private object[] s;
        private int N; //栈中元素个数
        public StackADT(int maxN) //初始化可容纳maxN个元素的栈
        {
            s = new object[maxN];
            N = 0; //栈现在为空
        }

        public Boolean isEmpty() { return N == 0; } //返回栈是否为空
        public void push(object item) //存储一个元素
        { s[N++] = item; }
        public object pop() //删除并返回最近被插入的元素
        {
            object item = s[--N];
            // Clearing the vacated slot drops the stack's reference to the popped object.
            s[N] = null;
            return item;
        }
        public object getCurrentStackObj() //返回当前栈顶的元素
        {
            // Reads the top without changing N.
            object item = s[N - 1];

            return item;
        }
    }
}
