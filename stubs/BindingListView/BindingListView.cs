// Stand-in for Equin.ApplicationFramework.BindingListView<T> / ObjectView<T> (the library is served by no registry here).
// Only what 011 (PelriRa) calls: a bindable view over a list, showing T's properties to a grid (ITypedList),
// each row an ObjectView<T> whose Object is the item; a property change of an item is passed on as a ListChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Equin.ApplicationFramework
{
    public class ObjectView<T>
    {
        public ObjectView(T obj) { Object = obj; }

        public T Object { get; }
    }

    public class BindingListView<T> : IBindingList, ITypedList
    {
        private IList dataSource;
        private List<ObjectView<T>> views = new List<ObjectView<T>>();

        public BindingListView(IList list)
        {
            DataSource = list;
        }

        public event ListChangedEventHandler ListChanged;

        public IList DataSource
        {
            get => dataSource;
            set { dataSource = value; Refresh(); }
        }

        public int Count => views.Count;

        public void Refresh()
        {
            foreach (INotifyPropertyChanged item in views.Select(v => v.Object).OfType<INotifyPropertyChanged>())
                item.PropertyChanged -= ItemPropertyChanged;
            views = (dataSource ?? new List<T>()).Cast<T>().Select(o => new ObjectView<T>(o)).ToList();
            foreach (INotifyPropertyChanged item in views.Select(v => v.Object).OfType<INotifyPropertyChanged>())
                item.PropertyChanged += ItemPropertyChanged;
            ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            int index = views.FindIndex(v => ReferenceEquals(v.Object, sender));
            if (index >= 0)
                ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) =>
            new PropertyDescriptorCollection(TypeDescriptor.GetProperties(typeof(T)).Cast<PropertyDescriptor>()
                .Select(p => (PropertyDescriptor)new ObjectViewProperty(p)).ToArray());

        public string GetListName(PropertyDescriptor[] listAccessors) => typeof(T).Name;

        public object this[int index] { get => views[index]; set => throw new NotSupportedException(); }
        public IEnumerator GetEnumerator() => views.GetEnumerator();
        public bool Contains(object value) => views.Contains(value as ObjectView<T>);
        public int IndexOf(object value) => views.IndexOf(value as ObjectView<T>);
        public void CopyTo(Array array, int index) => ((ICollection)views).CopyTo(array, index);
        public bool IsReadOnly => true;
        public bool IsFixedSize => true;
        public bool IsSynchronized => false;
        public object SyncRoot => this;
        public bool AllowNew => false;
        public bool AllowEdit => true;
        public bool AllowRemove => false;
        public bool SupportsChangeNotification => true;
        public bool SupportsSearching => false;
        /// <summary>
        /// Sorting is off here, and ApplySort throws NotSupportedException. The library's
        /// BindingListView sorts its view by the given property.
        /// </summary>
        public bool SupportsSorting => false;
        public bool IsSorted => false;
        public PropertyDescriptor SortProperty => null;
        public ListSortDirection SortDirection => ListSortDirection.Ascending;
        public int Add(object value) => throw new NotSupportedException();
        public void Clear() => throw new NotSupportedException();
        public void Insert(int index, object value) => throw new NotSupportedException();
        public void Remove(object value) => throw new NotSupportedException();
        public void RemoveAt(int index) => throw new NotSupportedException();
        public object AddNew() => throw new NotSupportedException();
        public void AddIndex(PropertyDescriptor property) { }
        public void RemoveIndex(PropertyDescriptor property) { }
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) => throw new NotSupportedException();
        public void RemoveSort() { }
        public int Find(PropertyDescriptor property, object key) => throw new NotSupportedException();

        // A property of T read through the ObjectView<T> of a row.
        private class ObjectViewProperty : PropertyDescriptor
        {
            private readonly PropertyDescriptor property;

            public ObjectViewProperty(PropertyDescriptor property) : base(property) { this.property = property; }

            public override Type ComponentType => typeof(ObjectView<T>);
            public override bool IsReadOnly => property.IsReadOnly;
            public override Type PropertyType => property.PropertyType;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => property.GetValue(((ObjectView<T>)component).Object);
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) => property.SetValue(((ObjectView<T>)component).Object, value);
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
