/*
 * Holds one frame's logical input for a player as plain flags. Each input has a held flag and a
 * matching "Once" flag. InputHandler.GetState returns it, and scenes and weapons read it instead
 * of touching devices directly.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace RobotRumble.Input
{
    public struct InputState
    {
        //Action
        public bool Action1;
        public bool Action2;
        public bool Action3;
        public bool Action4;
        
        //Direction
        public bool Left;
        public bool Right;
        public bool Up;
        public bool Down;
        
        //Start/back
        public bool Start;
        public bool Back;

        //Action once 
        public bool Action1Once;
        public bool Action2Once;
        public bool Action3Once;
        public bool Action4Once;

        //Direction once
        public bool LeftOnce;
        public bool RightOnce;
        public bool UpOnce;
        public bool DownOnce;

        //Start/back once
        public bool StartOnce;
        public bool BackOnce;
    }
}
