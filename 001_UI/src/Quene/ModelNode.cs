namespace UI.Quene
{
    /// <summary>
    /// 识别结果队列节点：车道索引、图片、车牌、二维码
    /// </summary>
    public class ModelNode
    {
        public int iDzIndex { get; set; }
        public string strFile { get; set; }
        public string strFileJpg { get; set; }
        public string strCPH { get; set; }
        public string strQRCode { get; set; }
        public string FlowNumber { get; set; }
        /// <summary>
        /// List and combo-box controls show the plate through ToString; an unset plate returns null
        /// and shows as empty.
        /// </summary>
        public override string ToString() { return strCPH; }
    }

    /// <summary>
    /// 链队节点
    /// </summary>
    public class Node<T>
    {
        public Node(T data) { Data = data; }
        public T Data { get; set; }
        public Node<T> Next { get; set; }
    }
}
