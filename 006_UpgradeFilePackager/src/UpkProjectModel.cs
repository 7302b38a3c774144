/*
 * Project model holding the ordered list of file paths that a project file stores.
 */
using System.Collections.Generic;

namespace UpgradeFilePackager
{
    /// <summary>
    /// 项目模型
    /// </summary>
    public class UpkProjectModel
    {
        protected List<string> lstFile;
        public UpkProjectModel()
        {
            lstFile = new List<string>();
        }

        /// <summary>
        /// 文件名称列表
        /// </summary>
        public List<string> FileList
        {
            get
            {
                return lstFile;
            }
            set
            {
                // The setter copies the given entries into the existing list rather than replacing
                // it, so lstFile is never null and assigning null empties it. Assigning the same
                // list is skipped because Clear would first erase the source.
                if(ReferenceEquals(value, lstFile))
                {
                    return;
                }
                lstFile.Clear();
                if(value != null)
                {
                    lstFile.AddRange(value);
                }
            }
        }
    }
}
