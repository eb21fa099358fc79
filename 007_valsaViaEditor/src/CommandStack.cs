/*
 * Bounded undo stack held in an array twice the capacity. Push writes at _tail, and once _tail
 * reaches the capacity each push also advances _head, so Count never exceeds the capacity and the
 * oldest commands drop off. When the array is full, Shrink slides the newest entries to the front
 * and releases the commands it overwrites. Pop takes from the top, and Peek reads the top without
 * removing it.
 */
using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>	
    /// 命令堆栈
    /// </summary>
    public class CommandStack
    {
        private const int DefaultCapacity = 500;

        private ICommand[] _lst;
        private int _capacity = DefaultCapacity; // 堆栈容量	
        private int _maxCount; //列表最大长度	
        private int _head; //命令堆栈设计要素-头指针	
        private int _tail; //命令堆栈设计要素-尾指针

        public CommandStack(int capacity)
        {
            // A zero or negative capacity keeps the default of 500.
            if (capacity > 0)
                _capacity = capacity;

            _maxCount = _capacity * 2;
            _lst = new ICommand[_maxCount];

            InitPointers();
        }

        public CommandStack()
        {
            _capacity = DefaultCapacity;
            _maxCount = _capacity * 2;
            _lst = new ICommand[_maxCount];
            InitPointers();
        }

        // 清空所有成员
        private void InitPointers()
        {
            _head = -1;
            _tail = -1;
        }

        // 清空命令堆栈
        public void Clear()
        {
            if (IsEmpty)
                return;

            //清空列表元素所占内存
            for (int i = 0, count = _maxCount; i < count; i++)
            {
                ClearCommand(_lst[i]);
                _lst[i] = null;
            }

            InitPointers();
        }


        // 向命令栈压入一条推栈命令	
        public void Push(ICommand command)
        {
            if (_tail + 1 >= _maxCount)
                Shrink();

            _tail++;
            _lst[_tail] = command;
            if (IsEmpty)
            {
                _head = 0;
            }
            // With capacity 3, the pushes fill slots 0 to 2 with _head at 0. The fourth push goes
            // to slot 3 and moves _head to 1, so Count stays 3.
            if (_tail >= _capacity)
            {
                _head++;
            }
        }

        // 从命令栈弹出一条命令
        public ICommand Pop()
        {
            if (_tail < 0)
                return null;

            ICommand res = _lst[_tail];
            _lst[_tail] = null;
            _tail--;

            // Popping the last counted command calls Clear. Clear releases every command still
            // held in the array, including those below _head, and resets both pointers.
            if (_tail < _head)
                Clear();

            return res;
        }

        // 获得栈顶一条命令，但不删除
        public ICommand Peek()
        {
            if (_tail < 0)
                return null;
            return _lst[_tail];
        }

        // 栈中命令条数
        public int Count
        {
            get
            {
                return IsEmpty ? 0 : _tail - _head + 1;
            }
        }

        private void Shrink()
        {
            // With capacity 3 and slots 0 to 5 full (_head 3, _tail 5), Shrink moves slots 4 and 5
            // into 0 and 1 and sets _tail to 1. The push that triggered it then lands in slot 2,
            // bringing Count back to 3.
            int startOffset = _capacity + 1;	// 复制偏移量
            // 缩减存储空间
            if (_head < 0 || _tail < 0)
                return;
            for (int i = startOffset; i < _maxCount; i++)
            {
                ClearCommand(_lst[i - startOffset]);
                _lst[i - startOffset] = _lst[i];
                _lst[i] = null;
            }

            _head = 0;
            _tail = _capacity - 2;
        }

        private void ClearCommand(ICommand cmd)
        {
            if (cmd != null)
                cmd.ReleaseResource();
        }

        private bool IsEmpty
        {
            get
            {
                return _head < 0;
            }
        }
    }
}
