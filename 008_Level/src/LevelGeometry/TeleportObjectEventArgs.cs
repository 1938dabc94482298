/*
 * Payload for the portal's begin and end teleport broadcasts, holding the moved GameObject and the
 * entry portal that sent it.
 */
using System;
using UnityEngine;

namespace Level.LevelGeometry
{
    public class TeleportObjectEventArgs : EventArgs
    {
        public TeleportObjectEventArgs(GameObject teleportedObject, Portal portal)
        {
            TeleportedObject = teleportedObject;
            Portal = portal;
        }

        public Portal Portal { get; private set; }
        public GameObject TeleportedObject { get; private set; }
    }
}
