/*
 * An immutable record of one ad container read from the feed's "containers" array: slot id, update
 * time, active flag and description. The fields are protected so that Slot can reuse them, and
 * ToString prints all four for logging.
 */
using System;

namespace MELRATEC.Data
{
	public class Container
	{
		protected bool m_active;
		protected int m_updateTime;
		protected string m_slotId;
		protected string m_description;

		public Container (string slotId, int updateTime, bool active, string description)
		{
			m_slotId = slotId;
			m_updateTime = updateTime;
			m_active = active;
			m_description = description;
		}

		public bool Active {
			get { return m_active; }
		}

		public int UpdateTime {
			get { return m_updateTime; }
		}

		public string SlotId {
			get { return m_slotId; }
		}

		public string Description {
			get { return m_description; }
		}


		public override string ToString ()
		{
			return String.Format (
			    "[Container: SlotId={0}, UpdateTime={1}, Active={2}, Description={3}]",
			    m_slotId,
			    m_updateTime,
			    m_active,
			    m_description);
		}
	}
}
