using System;
using System.Collections.Generic;
using System.Collections;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Only AddNew and Delete change the list, so every addition or removal raises its matching
    /// event.
    /// </summary>
    public class DeviceMappingList : IEnumerable<DeviceMapping>
    {
        /// <summary>
        /// 内部的 List<T>
        /// </summary>
        private List<DeviceMapping> _innerList = new List<DeviceMapping>();

        /// <summary>
        /// 新增 DeviceMapping 的方法，底下会呼叫 OnDeviceMappingAdded
        /// </summary>
        public DeviceMapping AddNew()
        {
            var deviceMapping = new DeviceMapping();
            _innerList.Add(deviceMapping);

            // The event is raised only after the item is already in the list, so handlers see the
            // new Count and can index it.
            OnDeviceMappingAdded(deviceMapping);

            return deviceMapping;
        }

        /// <summary>
        /// 触发 DeviceMappingAdded 事件
        /// </summary>
        protected virtual void OnDeviceMappingAdded(DeviceMapping deviceMapping)
        {
            // With no subscribers the event field is null, so the check avoids a
            // NullReferenceException.
            if (DeviceMappingAdded != null)
                DeviceMappingAdded(this, new DeviceMappingEventArgs(deviceMapping));
        }

        /// <summary>
        /// 每当有 DeviceMapping 新增到 List 的事件
        /// </summary>
        public event EventHandler<DeviceMappingEventArgs> DeviceMappingAdded;

        /// <summary>
        /// 删除指定的 DeviceMapping
        /// </summary>
        public void Delete(DeviceMapping deviceMapping)
        {
            // Remove returns false for an item not in the list, yet the Removed event is still
            // raised, including for null.
            _innerList.Remove(deviceMapping);

            if (DeviceMappingRemoved != null)
                DeviceMappingRemoved(this, new DeviceMappingEventArgs(deviceMapping));
        }

        /// <summary>
        /// 每当有 DeviceMapping 从 List 移除的事件
        /// </summary>
        public event EventHandler<DeviceMappingEventArgs> DeviceMappingRemoved;

        /// <summary>
        /// 取得 内部的 List<T> 的元素个数
        /// </summary>
        public int Count { get { return _innerList.Count; } }

        /// <summary>
        /// 使用索引器时，委派给 内部的 List<T> 的索引器
        /// </summary>
        public DeviceMapping this[int index]
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the inner list.
            get { return _innerList[index]; }
        }

        #region "IEnumerable
        /// <summary>
        /// 实现枚举器接口
        /// </summary>
        IEnumerator<DeviceMapping> IEnumerable<DeviceMapping>.GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        /// <summary>
        /// 实现（IEnumerable 继承而来的）枚举器接口
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }
        #endregion
    }
}
