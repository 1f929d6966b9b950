using System;
using ipconfig;
using ping;
using nslookup;
namespace optionmenu
{
    /// <summary>
    /// 选择并运行
    /// </summary>
    public class optionmenu
    {
        /// <summary>
        /// 选择提示
        /// </summary>
        public void menu()
        {
            Console.WriteLine("choose a option");
            option();
        }


        public void option( ) 
        {
            Console.Clear();
            ipconfig.ipconfig ip = new ipconfig.ipconfig();
            ping.ping ping = new ping.ping();
            nslookup.nslookup ns = new nslookup.nslookup();
            Console.WriteLine("1 ipconfig");
            Console.WriteLine("2 ping");
            Console.WriteLine("3 nslookup");
            Console.WriteLine("type in the number of your choose and press enter");
            // Text that is not a whole number, values beyond the int range and end of input (null)
            // give 0, which matches no choice.
            int.TryParse(Console.ReadLine(), out int Input);
            // Any number other than 1, 2 or 3 runs nothing and returns without asking again.
            if (Input==1){  
                ip.ipconfigrun();
                }
            if(Input==2){
                ping.pingrun();
            }
            if(Input==3){
                ns.nslookuprun();
            }
        }


    }
}
