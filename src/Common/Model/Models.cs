using System;
using System.ComponentModel;
using Common.Interface;

namespace Common.Model
{
    /// <summary>
    /// Base of every record and message model: the record's ID and its selection in a list.
    /// </summary>
    [Serializable]
    public class Models : IModel, INotifyPropertyChanged
    {
        public long ID { get; set; }

        public bool Selected { get; set; }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells bound views that the model changed in place, every property at once.
        /// </summary>
        public void DataChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
