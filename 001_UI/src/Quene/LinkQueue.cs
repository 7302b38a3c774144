using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UI.Quene
{
    /// <summary>
    /// Singly linked FIFO queue: items leave from front and join at rear, and count tracks the node
    /// count so Count() is constant time.
    /// </summary>
    public class LinkQueue
    {
        private Node<ModelNode> front;
        private Node<ModelNode> rear;
        private int count;

        public LinkQueue()
        {
            this.front = (this.rear = null);
            this.count = 0;
        }

        public int Count()
        {
            return this.count;
        }
        //清空链队
        public void Clear()
        {
            this.front = (this.rear = null);
            this.count = 0;
        }
        //判断链队是否为空
        public bool IsEmpty()
        {
            // Both ends are null only when empty, so comparing them alone would also match a
            // one-node queue; count == 0 tells the two apart.
            return this.front == this.rear && this.count == 0;
        }
        // 进队
        public void Enqueue(ModelNode item)
        {
            Node<ModelNode> node = new Node<ModelNode>(item);
            if (this.rear == null)
            {
                this.front = (this.rear = node);
            }
            else
            {
                this.rear.Next = node;
                this.rear = node;
            }
            this.count++;
        }
        //出队
        public ModelNode Dequeue()
        {
            if (this.IsEmpty())
            {
                Console.WriteLine("Queue is empty!");
                // An empty queue yields null rather than throwing, so callers must check the
                // result.
                return null;
            }
            Node<ModelNode> node = this.front;
            this.front = this.front.Next;
            // Removing the last node must also reset rear, or the next Enqueue would link onto the
            // dropped node and front would stay null.
            if (this.front == null)
            {
                this.rear = null;
            }
            this.count--;
            return node.Data;
        }

        public ModelNode Peek()
        {
            if (!this.IsEmpty())
            {
                return this.front.Data;
            }
            Console.WriteLine("Queue is empty!");
            return null;
        }

        public override string ToString()
        {
            if (this.IsEmpty())
            {
                Console.WriteLine("Queue is empty!");
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            Node<ModelNode> next = this.front;
            builder.Append(next.Data.ToString());
            while (next.Next != null)
            {
                next = next.Next;
                builder.Append("," + next.Data.ToString());
            }
            // Trim removes commas at either end, including a leading or trailing comma that comes
            // from an item's own text.
            return builder.ToString().Trim(new char[] { ',' });
        }
    }
}
