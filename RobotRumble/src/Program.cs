namespace RobotRumble
{
#if WINDOWS || XBOX
    static class Program
    {
        static void Main(string[] args)
        {
            using (RobotRumbleGame game = new RobotRumbleGame())
            {
                game.Run();
            }
        }
    }
#endif
}
