/*
 * Carries a slot and its downloaded texture to OnAdReceived listeners. Both properties are
 * settable, and the parameterless constructor leaves them null until they are assigned.
 */
using System;
using UnityEngine;
using MELRATEC.Data;

namespace MELRATEC.Events
{
	public class EventAdArgs : EventArgs
	{
		private Texture2D m_image;
		private Slot m_slot;

		public EventAdArgs ()
		{
		}

		public EventAdArgs (Slot slot, Texture2D image)
		{
			m_image = image;
			m_slot = slot;
		}

		public Slot AdInfo {
			get {
				return m_slot;
			}
			set {
				m_slot = value;
			}
		}

		public Texture2D Image {
			get {
				return m_image;
			}
			set {
				m_image = value;
			}
		}
	}
}
