using System;

namespace console_app_with_update_function
{
    class Program
    {
        static void Main(string[] args)
        {
            optionmenu.optionmenu optionmenu = new optionmenu.optionmenu();
            programUpdate.programUpdate programUpdate = new programUpdate.programUpdate();
            Console.WriteLine("choose your option");
            Console.WriteLine("1 run the program");
            Console.WriteLine("2 update the program");
            Console.WriteLine("press the number of the option you choose and then press enter");
            // Non-numeric input throws FormatException; end of input gives null, which converts to
            // 0.
            int choice = Convert.ToInt32(Console.ReadLine());
            // Any number other than 1 or 2 matches neither branch, so Main returns without doing
            // anything.
            if(choice == 1)
            {
                optionmenu.menu();
            }
            if(choice == 2)
            {
                programUpdate.runUpdate();
            }
        }
    }
}
