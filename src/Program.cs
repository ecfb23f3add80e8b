/*
 * Runs ten one-second tasks on the thread pool, each signalling its own manual-reset handle when
 * done, then waits for every task before printing the closing messages.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
namespace TPL_NET
{
    internal class Program
    {
        static void msg(String komunikat)
        {
            Console.WriteLine(komunikat);
        }

        static void Main(string[] args)
        {
            int x = 10;
            Action<Object> NowyTask = async o =>
            {
                EventWaitHandle ewh = o as EventWaitHandle;
               // Falls back to "UI" outside a running task, where CurrentId is null.
               string nr = Task.CurrentId.HasValue ? Task.CurrentId.Value.ToString() : "UI";
                msg ("Start zadania nr " + nr);
                // Blocks rather than awaits, so the whole body runs inside its task.
                Task.Delay(1000).Wait();
                msg ("Koniec zadania nr " + nr);
                ewh.Set();
            };

            List<Task> tl = new List<Task>(x);
            List<EventWaitHandle> lewh = new List<EventWaitHandle>(x);
           for (int j = 0; j < x; j++)
            {
               EventWaitHandle ewh = new EventWaitHandle(false, EventResetMode.ManualReset);
                lewh.Add(ewh);
               // The handle is passed as the task's state and arrives as o.
               tl.Add(new Task(NowyTask, ewh));
            };
            msg("Zadania utworzone");
            // All tasks start before any wait, so they can run concurrently.
            foreach (Task t in tl) { t.Start(); };
            msg("Zadania wysłane do puli wątków");
            foreach (Task t in tl) { t.Wait(); };
            msg("Zadania zakończone");
            msg("KONIEC");
          }
   }
}
