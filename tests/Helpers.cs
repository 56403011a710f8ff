using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UV518.Tests
{
    static class Helpers
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        public static void Row(MainForm f, int row, params string[] cells)
        {
            ListView list = Get<ListView>(f, "listChannel");
            for (int i = 0; i < 13; i++)
                list.Items[row].SubItems[2 + i].Text = cells[i];
        }
    }
}
