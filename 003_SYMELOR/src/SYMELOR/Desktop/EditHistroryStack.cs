using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SYMELOR.Desktop
{
    /// <summary>
    /// Undo history of the attribute grid: Push keeps the values of the cells an edit is about to
    /// change, and Pop writes the last kept values back into those cells.
    /// </summary>
    public class EditHistroryStack
    {
        private Stack<List<Tuple<DataGridViewCell, object, Type>>> history = new Stack<List<Tuple<DataGridViewCell, object, Type>>>();

        public bool IsEmpty { get { return history.Count == 0; } }

        public void Push(List<DataGridViewCell> cells)
        {
            List<Tuple<DataGridViewCell, object, Type>> saved = new List<Tuple<DataGridViewCell, object, Type>>();
            foreach (DataGridViewCell cell in cells)
                saved.Add(Tuple.Create(cell, cell.Value, cell.ValueType));
            history.Push(saved);
        }

        public void Pop()
        {
            if (history.Count == 0) return;
            foreach (var saved in history.Pop())
            {
                saved.Item1.ValueType = saved.Item3;
                saved.Item1.Value = saved.Item2;
            }
        }
    }
}
