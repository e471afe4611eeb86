/*
 * An observable collection that refuses to insert an item it already holds, and that clears itself
 * by removing items one at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TelleRio.Biz.Model.Attribute.Imp
{
  /// <summary>
  /// 定制：自控Fixup集合
  /// </summary>
  public class FixupCollection<T> : ObservableCollection<T>
  {
    protected override void ClearItems()
    {
      // Iterating a copy lets Remove run once per item without changing the list being walked.
      new List<T>(this).ForEach(t => Remove(t));
    }
    protected override void InsertItem(int index, T item)
    {
      if (!Contains(item))
      {
        base.InsertItem(index, item);
      }
    }
  }
}
