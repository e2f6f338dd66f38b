/*
 * Connects an XML-RPC client to a timecard server using the URL, user and password from the
 * command line, logs in, and adds a department, an employee with one status and two punches on one
 * day. It then reads these records back by their returned IDs and prints the department, the
 * employee and each timecard line for that day.
 */
using System;
using CookComputing.XmlRpc;
using NORDEVEX.API;
using NORDEVEX.API.Definitions;
using NORDEVEX.API.Definitions.Employees;
using NORDEVEX.API.Timecard;

namespace Example
{
    /// <summary>
    /// Usage: Example.exe URL USER PASSWORD
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The proxy is generated at run time from ITimecardApi. Casting it to IXmlRpcProxy
            // sets the URL that every later call is sent to.
            var api = XmlRpcProxyGen.Create<ITimecardApi>();
            ((IXmlRpcProxy)api).Url = args[0];
            api.Login(args[1], args[2]);

            int departmentId = api.AddDepartment(new Department { Code = "PRD", Name = "Production", Number = "100", Active = true });
            int employeeId = api.AddEmployee(new EmployeeWithStatus
            {
                Code = "E1", Name = "John", LastName = "Smith", Badge = "1001", Active = true,
                Statuses = new[] { new EmployeeStatus { Date = new DateTime(2024, 1, 1), Status = 1, PolicyId = 1 } }
            });
            var day = new DateTime(2024, 3, 4);
            // The two punches fall at 8:00 and 16:30 of the same day.
            api.AddOrUpdateTransaction(employeeId, new Punch { OriginalDate = day.AddHours(8), InsertDate = DateTime.Now, DeviceId = 1 });
            api.AddOrUpdateTransaction(employeeId, new Punch { OriginalDate = day.AddHours(16.5), InsertDate = DateTime.Now, DeviceId = 1 });

            foreach (var d in api.GetDepartments(new[] { departmentId }))
                Console.WriteLine("Department {0}: {1} {2} (number {3})", d.Id, d.Code, d.Name, d.Number);
            var employee = api.GetEmployee(employeeId);
            Console.WriteLine("Employee {0}: {1} {2}, badge {3}, {4} status(es)", employee.Id, employee.Name, employee.LastName, employee.Badge, employee.Statuses.Length);
            // The range runs from midnight of that day to midnight of the next, so only that day's
            // punches are covered.
            foreach (var card in api.GetTimecards(new[] { employeeId }, day, day.AddDays(1), false))
                foreach (var line in card.Timecards)
                    Console.WriteLine("Timecard {0:yyyy-MM-dd}: {1:HH:mm} - {2:HH:mm}, {3} hours", line.Date, line.StartDate, line.StopDate, line.Reg);
        }
    }
}
