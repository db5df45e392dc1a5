/*
 * Drives an interactive login script from C# by running embedded Python that uses wexpect to
 * answer its prompts and echo its output, then waits for a key.
 */
using System;
using Python.Runtime;

namespace PythonHelper
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                PythonEngine.Initialize();
                // Every Python call below needs the GIL, which this block holds and releases
                // before Shutdown runs.
                using (Py.GIL())
                {
                    try
                    {
                        // Each expect waits for a prompt, the two prints echo the text before and
                        // including it, and sendline answers it; failures after spawn print the
                        // child's state instead of reaching C#.
                        var pythonCode = @"
import wexpect
child = wexpect.spawn('python mfa-saml.py')
try:
    child.expect('Username')
    print(child.before, end='')
    print(child.after, end='')
    child.sendline('user@corp.example')
    child.expect('Password')
    print(child.before, end='')
    print(child.after, end='')
    child.sendline('<password>')
    child.expect('MFA')
    print(child.before, end='')
    print(child.after, end='')
    child.sendline('')
    child.expect('Selection')
    print(child.before, end='')
    print(child.after, end='')
    child.sendline('1')
    child.expect('\n')
    print(child.before, end='')
    print(child.after, end='')
    child.wait()
except:
    print('Exception was thrown')
    print('debug information:')
    print(str(child))";
                        using (PyModule scope = Py.CreateScope())
                        {
                            // Both calls share one scope, so the closing print runs only if the
                            // script did not raise.
                            scope.Exec(pythonCode);
                            scope.Exec("print('Fin del programa.')");
                        }
                    }
                    catch (PythonException e)
                    {
                        Console.WriteLine("Error occured: {0}", e.Message);
                    }
                }
                // Skipped if any non-Python exception escapes the inner block.
                PythonEngine.Shutdown();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            // Para evitar que la ventana de consola se cierre
            Console.ReadKey();
        }
    }
}
