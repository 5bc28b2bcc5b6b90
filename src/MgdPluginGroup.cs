/*
 * Holds one group's name, material name, selection flag, group index and a material index, exposed
 * through properties that read and write the backing fields directly with no validation. Instances
 * are built empty or from four values, and Clone copies them.
 */
using System;

namespace CityGMLController
{
    public class MgdPluginGroup : ICloneable
    {
        string _name = null;
        string _materialName = null;
        bool _selected = false;
        int _groupIndex;
        /// <summary>
        /// Public field with no property; neither constructor sets it, so it stays 0 unless
        /// assigned.
        /// </summary>
        public int m_idxMaterial;

        #region Class Members

        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string materialName
        {
            get
            {
                return this._materialName;
            }
            set
            {
                this._materialName = value;
            }
        }

        public bool selected
        {
            get
            {
                return this._selected;
            }
            set
            {
                this._selected = value;
            }
        }

        public int groupIndex
        {
            get
            {
                return this._groupIndex;
            }
            set
            {
                this._groupIndex = value;
            }
        }

        /// <summary>
        /// Create a new Copy to avoid any side effects
        /// </summary>
        public object Clone()
        {
            // Shallow copy of all fields; every field is a string, bool or int, so assigning new
            // values on the copy leaves the original unchanged.
            return this.MemberwiseClone();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves both strings null, selected false and both indexes 0.
        /// </summary>
        public MgdPluginGroup()
        {

        }

        public MgdPluginGroup(string Name, string MaterialName, bool Selected, int GroupIndex)
        {
            _name = Name;
            _materialName = MaterialName;
            _selected = Selected;
            _groupIndex = GroupIndex;
        }

        #endregion
    }
}
