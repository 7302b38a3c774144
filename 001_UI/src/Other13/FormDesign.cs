using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace UI
{
    /// <summary>
    /// 窗体的控件生成：为窗体声明的每个控件字段创建实例并加入窗体，再按“控件名_事件名”的方法名连接事件
    /// (btnSearch_Click → btnSearch.Click, ReportCarCharge_Load → Load); columns are named after their fields,
    /// and the tab pages go into the form's tab control in order.
    /// </summary>
    internal static class FormDesign
    {
        internal static void Build(Control form)
        {
            const BindingFlags F = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            Type t = form.GetType();
            var objs = new Dictionary<string, object> { [t.Name] = form };
            if (string.IsNullOrEmpty(form.Name)) form.Name = t.Name;
            var tabs = new List<TabPage>();
            form.SuspendLayout();
            foreach (FieldInfo f in t.GetFields(F))
            {
                if (!typeof(IComponent).IsAssignableFrom(f.FieldType) || f.FieldType.IsAbstract || typeof(Form).IsAssignableFrom(f.FieldType)) continue;
                object o = f.GetValue(form);
                if (o == null)
                {
                    try { o = f.FieldType.GetConstructor(Type.EmptyTypes)?.Invoke(null); } catch (TargetInvocationException) { }
                    if (o == null) continue;
                    f.SetValue(form, o);
                    if (o is Control c && !(o is TabPage) && !(o is ToolStripDropDown)) { c.Name = f.Name; form.Controls.Add(c); }
                }
                objs[f.Name] = o;
                if (o is DataGridViewColumn col) { col.Name = f.Name; col.DataPropertyName = f.Name; }
                if (o is TabPage page) { page.Name = f.Name; tabs.Add(page); }
            }
            TabControl tc = objs.Values.OfType<TabControl>().FirstOrDefault();
            if (tc != null) tc.TabPages.AddRange(tabs.ToArray());
            foreach (MethodInfo m in t.GetMethods(F))
            {
                int i = m.Name.LastIndexOf('_');
                if (i <= 0 || !objs.TryGetValue(m.Name.Substring(0, i), out object o)) continue;
                EventInfo e = o.GetType().GetEvent(m.Name.Substring(i + 1));
                Delegate d = e == null ? null : Delegate.CreateDelegate(e.EventHandlerType, form, m, false);
                if (d != null) e.AddEventHandler(o, d);
            }
            form.ResumeLayout(false);
        }
    }
}
