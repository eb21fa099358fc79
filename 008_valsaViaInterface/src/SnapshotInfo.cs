/*
 * Describes a snapshot by name, description, creation time and identifier; each new instance takes
 * the current local time and a fresh Guid.
 */
using System;

namespace valsaVia.Interface
{
	public class SnapshotInfo
	{
		private string _name, _desc;
		private DateTime _createTime;
		private Guid _id;

		public SnapshotInfo()
		{
			_name = "";
			_desc = "";
			_createTime = DateTime.Now;
			_id = Guid.NewGuid();
		}

		public string Name
		{
			get {return _name;}
			set {_name = value;}
		}

		public string Description
		{
			get {return _desc;}
			set {_desc = value;}
		}

		public DateTime CreateTime
		{
			get { return _createTime; }
			set { _createTime = value; }
		}

		public Guid ID
		{
			get {return _id;}
			set {_id = value;}
		}

		/// <summary>
		/// The identifier is copied too, so the copy takes on the source's identity; null is
		/// ignored.
		/// </summary>
		public void CopyFrom (SnapshotInfo data)
		{
			if (data == null) return;

			ID = data.ID;
			Name = data.Name;
			Description = data.Description;
			CreateTime = data.CreateTime;
		}
		

	}
}
