// 引用的外部命名空间：此处用到的类均已在本项目（SQLDAL.db）和 SYBEVAN 中，以下声明为引用它们的文件保留。
namespace Maticsoft { }
namespace SYBEVAN.Common { }
