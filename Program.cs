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
            // Text that is not a whole number, values beyond the int range and end of input (null) give 0.
            int.TryParse(Console.ReadLine(), out int choice);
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
