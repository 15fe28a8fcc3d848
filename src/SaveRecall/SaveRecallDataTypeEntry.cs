using System;
using Agilent.SA.Serialize;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// One kind of data a save or recall page offers: what it is, the file container that holds it
    /// and the serializer index within that container.
    /// </summary>
    /// <typeparam name="T">The page's enumeration of its data types.</typeparam>
    public class SaveRecallDataTypeEntry<T>
    {
        private readonly int _dataIndex;

        public SaveRecallDataTypeEntry(T dataType, DataContainerType fileType, int serializerIndex = 0, Func<string> labelFunc = null)
        {
            DataType = dataType;
            FileType = fileType;
            _dataIndex = serializerIndex;
            LabelFunc = labelFunc;
        }

        public T DataType { get; private set; }

        public DataContainerType FileType { get; private set; }

        /// <summary>The serializer index that saving or recalling this entry passes on.</summary>
        public virtual int DataIndex
        {
            get { return _dataIndex; }
        }

        /// <summary>The entry's label in the data type selection.</summary>
        public Func<string> LabelFunc { get; set; }

        /// <summary>False while the entry cannot be saved or recalled; DisabledMessage then says why.</summary>
        public virtual bool IsEnabled
        {
            get { return true; }
        }

        public virtual string DisabledMessage
        {
            get { return string.Empty; }
        }
    }
}
