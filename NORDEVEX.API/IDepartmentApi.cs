using NORDEVEX.API.Definitions;
using CookComputing.XmlRpc;
using System;
using System.Linq;
using NORDEVEX.API.Definitions.Employees;
using NORDEVEX.API.Definitions.Shifts;
using NORDEVEX.API.Timecard;

namespace NORDEVEX.API
{
    /// <summary>
    /// XmlRpcMethod names no method, so each one is exposed under its .NET name. XML-RPC has no
    /// overloading, so every name must stay unique across all the interfaces ITimecardApi combines.
    /// Renaming any method changes the wire contract.
    /// </summary>
    public interface IDepartmentApi
    {
        /// <summary>
        /// Gets department by their IDs.
        /// </summary>
        [XmlRpcMethod(Description="Gets department by their IDs. <a href=\"http://docs.example/search.html?SearchText=GetDepartments\" target=_blank>Read more</a>")]
        Department[] GetDepartments(int[] departmentIds);
        /// <summary>
        /// Adds new department.
        /// </summary>
        [XmlRpcMethod(Description="Adds new department. <a href=\"http://docs.example/search.html?SearchText=AddDepartment\" target=_blank>Read more</a>")]
        int AddDepartment(Department item);
        /// <summary>
        /// Updates the given department.
        /// </summary>
        [XmlRpcMethod(Description="Updates the given department. <a href=\"http://docs.example/search.html?SearchText=UpdateDepartment\" target=_blank>Read more</a>")]
        void UpdateDepartment(Department department);
        /// <summary>
        /// Deletes a department by ID.
        /// </summary>
        [XmlRpcMethod(Description="Deletes a department by ID. <a href=\"http://docs.example/search.html?SearchText=DeleteDepartment\" target=_blank>Read more</a>")]
        int DeleteDepartment(int departmentId);
    }

    /// <summary>
    /// Status history is keyed by employee and start date. DeleteEmployeeStatus and
    /// UpdateEmployeeStatus find a status by that date, which is why start dates must be unique per
    /// employee. AddEmployee takes EmployeeWithStatus, while UpdateEmployee takes a plain Employee.
    /// </summary>
    public interface IEmployeeApi
    {
        /// <summary>
        /// Gets Employee objects by their IDs.
        /// </summary>
        [XmlRpcMethod(Description="Gets Employee objects by their IDs. <a href=\"http://docs.example/search.html?SearchText=GetEmployees\" target=_blank>Read more</a>")]
        Employee[] GetEmployees(int[] employeeIds);
        /// <summary>
        /// Gets one employee information.
        /// </summary>
        [XmlRpcMethod(Description="Gets one employee information. <a href=\"http://docs.example/search.html?SearchText=GetEmployee\" target=_blank>Read more</a>")]
        EmployeeWithStatus GetEmployee(int id);
        /// <summary>
        /// Returns all employees in short form.
        /// </summary>
        [XmlRpcMethod(Description="Returns all employees in short form. <a href=\"http://docs.example/search.html?SearchText=GetAllEmployeesShort\" target=_blank>Read more</a>")]
        EmployeeShort[] GetAllEmployeesShort();
        /// <summary>
        /// Gets employees' statuses.
        /// </summary>
        [XmlRpcMethod(Description="Gets employees\' statuses. <a href=\"http://docs.example/search.html?SearchText=GetEmployeeStatuses\" target=_blank>Read more</a>")]
        EmployeeStatusHistory[] GetEmployeeStatuses(int[] employeeIds);
        /// <summary>
        /// Adds one or more statuses for given employee. All status start dates for each employee should be unique.
        /// </summary>
        [XmlRpcMethod(Description="Adds one or more statuses for given employee. All status start dates for each employee should be unique. <a href=\"http://docs.example/search.html?SearchText=AddEmployeeStatus\" target=_blank>Read more</a>")]
        void AddEmployeeStatus(EmployeeStatusHistory status);
        /// <summary>
        /// Deletes a status from employee.
        /// </summary>
        [XmlRpcMethod(Description="Deletes a status from employee. <a href=\"http://docs.example/search.html?SearchText=DeleteEmployeeStatus\" target=_blank>Read more</a>")]
        int DeleteEmployeeStatus(int employeeId, DateTime date);
        /// <summary>
        /// Updates an employee's status.
        /// </summary>
        [XmlRpcMethod(Description="Updates an employee\'s status. <a href=\"http://docs.example/search.html?SearchText=UpdateEmployeeStatus\" target=_blank>Read more</a>")]
        void UpdateEmployeeStatus(int employeeId, DateTime date, EmployeeStatus status);
        /// <summary>
        /// Adds new employee.
        /// </summary>
        [XmlRpcMethod(Description="Adds new employee. <a href=\"http://docs.example/search.html?SearchText=AddEmployee\" target=_blank>Read more</a>")]
        int AddEmployee(EmployeeWithStatus employee);
        /// <summary>
        /// Updates employee's information.
        /// </summary>
        [XmlRpcMethod(Description="Updates employee\'s information. <a href=\"http://docs.example/search.html?SearchText=UpdateEmployee\" target=_blank>Read more</a>")]
        void UpdateEmployee(Employee employee);
        /// <summary>
        /// Deletes an employee.
        /// </summary>
        [XmlRpcMethod(Description="Deletes an employee. <a href=\"http://docs.example/search.html?SearchText=DeleteEmployee\" target=_blank>Read more</a>")]
        int DeleteEmployee(int id);
    }

    /// <summary>
    /// Same shape as IDepartmentApi: a batch get by an array of IDs, an add returning an int, an
    /// update taking the whole object, and a delete by ID.
    /// </summary>
    public interface IJobApi
    {
        /// <summary>
        /// Gets jobs by their IDs.
        /// </summary>
        [XmlRpcMethod(Description="Gets jobs by their IDs. <a href=\"http://docs.example/search.html?SearchText=GetJobs\" target=_blank>Read more</a>")]
        Job[] GetJobs(int[] jobIds);
        /// <summary>
        /// Adds new job.
        /// </summary>
        [XmlRpcMethod(Description="Adds new job. <a href=\"http://docs.example/search.html?SearchText=AddJob\" target=_blank>Read more</a>")]
        int AddJob(Job job);
        /// <summary>
        /// Updates the given job.
        /// </summary>
        [XmlRpcMethod(Description="Updates the given job. <a href=\"http://docs.example/search.html?SearchText=UpdateJob\" target=_blank>Read more</a>")]
        void UpdateJob(Job job);
        /// <summary>
        /// Deletes a job by ID.
        /// </summary>
        [XmlRpcMethod(Description="Deletes a job by ID. <a href=\"http://docs.example/search.html?SearchText=DeleteJob\" target=_blank>Read more</a>")]
        int DeleteJob(int jobId);
    }

    /// <summary>
    /// Entries are addressed by employee ID and date rather than by an entry ID, so the date serves
    /// as the key within one employee. XML-RPC dateTime values carry no time zone, so client and
    /// server must read the range dates the same way.
    /// </summary>
    public interface IMiscEntryApi
    {
        /// <summary>
        /// Gets miscellaneous transactions for given employees in given time range.
        /// </summary>
        [XmlRpcMethod(Description="Gets miscellaneous transactions for given employees in given time range. <a href=\"http://docs.example/search.html?SearchText=GetMiscTransactions\" target=_blank>Read more</a>")]
        Transactions.EmployeeMiscEntries[] GetMiscTransactions(int[] employeeIds, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Adds or updates a miscellaneous transaction.
        /// </summary>
        [XmlRpcMethod(Description="Adds or updates a miscellaneous transaction. <a href=\"http://docs.example/search.html?SearchText=AddOrUpdateMiscEntry\" target=_blank>Read more</a>")]
        void AddOrUpdateMiscEntry(int employeeId, MiscEntry entry);
        /// <summary>
        /// Deletes miscellaneous transaction by given employee and date.
        /// </summary>
        [XmlRpcMethod(Description="Deletes miscellaneous transaction by given employee and date. <a href=\"http://docs.example/search.html?SearchText=DeleteMiscEntry\" target=_blank>Read more</a>")]
        int DeleteMiscEntry(int employeeId, System.DateTime date);
    }

    /// <summary>
    /// SetSchedules takes schedules for any number of employees in one call and both adds and
    /// updates. DeleteSchedules uses the same shape as GetSchedules: a list of employees plus a
    /// time range.
    /// </summary>
    public interface IScheduleApi
    {        
        /// <summary>
        /// Gets schedules for given employees in given time range.
        /// </summary>
        [XmlRpcMethod(Description="Gets schedules for given employees in given time range. <a href=\"http://docs.example/search.html?SearchText=GetSchedules\" target=_blank>Read more</a>")]
        Schedules.EmployeeSchedule[] GetSchedules(int[] employeeIds, DateTime start, DateTime end);
        /// <summary>
        /// Adds or updates schedules.
        /// </summary>
        [XmlRpcMethod(Description="Adds or updates schedules. <a href=\"http://docs.example/search.html?SearchText=SetSchedules\" target=_blank>Read more</a>")]
        void SetSchedules(Schedules.EmployeeSchedule[] schedules);
        /// <summary>
        /// Deletes schedules for given employees in given time range.
        /// </summary>
        [XmlRpcMethod(Description="Deletes schedules for given employees in given time range. <a href=\"http://docs.example/search.html?SearchText=DeleteSchedules\" target=_blank>Read more</a>")]
        int DeleteSchedules(int[] employeeIds, DateTime start, DateTime end);
    }

    /// <summary>
    /// Settings are looked up by name and always returned as a string, so callers must convert the
    /// value themselves.
    /// </summary>
    public interface ISettingsApi
    {
        /// <summary>
        /// Gets setting's value by its name.
        /// </summary>
        [XmlRpcMethod(Description="Gets setting\'s value by its name. <a href=\"http://docs.example/search.html?SearchText=GetSetting\" target=_blank>Read more</a>")]
        string GetSetting(string setting);
    }

    /// <summary>
    /// This is the combined contract a client works against. The Login requirement covers the
    /// methods inherited from the base interfaces as well as those declared here. The lookups here
    /// follow the same get-by-ID-array pattern.
    /// </summary>
    public interface ITimecardApi : 
        IEmployeeApi, IJobApi, IMiscEntryApi, ITransactionApi, 
        IScheduleApi, IWageApi, IDepartmentApi, ISettingsApi
    {
        /// <summary>
        /// Gets time cards for given employees in a given time range.
        /// </summary>
        [XmlRpcMethod(Description="Gets time cards for given employees in a given time range. <a href=\"http://docs.example/search.html?SearchText=GetTimecards\" target=_blank>Read more</a>")]
        EmployeeTimecards[] GetTimecards(int[] employeeIds, DateTime startDate, DateTime endDate, bool showAbsences);
        /// <summary>
        /// Gets shift groups.
        /// </summary>
        [XmlRpcMethod(Description="Gets shift groups. <a href=\"http://docs.example/search.html?SearchText=GetShiftGroups\" target=_blank>Read more</a>")]
        ShiftGroup[] GetShiftGroups(int[] shiftGroupIds);
        /// <summary>
        /// Gets categories.
        /// </summary>
        [XmlRpcMethod(Description="Gets categories. <a href=\"http://docs.example/search.html?SearchText=GetCategories\" target=_blank>Read more</a>")]
        Category[] GetCategories(int[] categoryIds);
        /// <summary>
        /// Gets divisions.
        /// </summary>
        [XmlRpcMethod(Description="Gets divisions. <a href=\"http://docs.example/search.html?SearchText=GetDivisions\" target=_blank>Read more</a>")]
        Division[] GetDivisions(int[] divisionIds);
        /// <summary>
        /// Gets groups.
        /// </summary>
        [XmlRpcMethod(Description="Gets groups. <a href=\"http://docs.example/search.html?SearchText=GetGroups\" target=_blank>Read more</a>")]
        Group[] GetGroups(int[] groupIds);
        /// <summary>
        /// Gets pay policies.
        /// </summary>
        [XmlRpcMethod(Description="Gets pay policies. <a href=\"http://docs.example/search.html?SearchText=GetPolicies\" target=_blank>Read more</a>")]
        Definitions.Policies.Policy[] GetPolicies(int[] policyIds);
        /// <summary>
        /// Gets basic information of devices.
        /// </summary>
        [XmlRpcMethod(Description="Gets basic information of devices. <a href=\"http://docs.example/search.html?SearchText=GetDevices\" target=_blank>Read more</a>")]
        Device[] GetDevices(int[] deviceIds);
        /// <summary>
        /// Gets headquarters.
        /// </summary>
        [XmlRpcMethod(Description="Gets headquarters. <a href=\"http://docs.example/search.html?SearchText=GetHeadquarters\" target=_blank>Read more</a>")]
        Headquarters[] GetHeadquarters(int[] headquartersIds);
        /// <summary>
        /// Authentication method to call before calling any other API method.
        /// </summary>
        [XmlRpcMethod(Description="Authentication method to call before calling any other API method. <a href=\"http://docs.example/search.html?SearchText=Login\" target=_blank>Read more</a>")]
        void Login([XmlRpcParameter(Description=
                        "User login name registered in NORDEVEX Attendance System.")] 
            string userName, [XmlRpcParameter(Description="Password of the user account.")] string password);
    }

    /// <summary>
    /// Like miscellaneous entries and wages, punches are deleted by employee and date, with the
    /// date acting as the entry's key within one employee. GetTransactions returns its results
    /// grouped per employee.
    /// </summary>
    public interface ITransactionApi
    {
        /// <summary>
        /// Gets punch transactions for given employees in given time range.
        /// </summary>
        [XmlRpcMethod(Description="Gets punch transactions for given employees in given time range. <a href=\"http://docs.example/search.html?SearchText=GetTransactions\" target=_blank>Read more</a>")]
        Transactions.EmployeeTransactions[] GetTransactions(int[] employeeIds, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Adds or updates a punch transaction.
        /// </summary>
        [XmlRpcMethod(Description="Adds or updates a punch transaction. <a href=\"http://docs.example/search.html?SearchText=AddOrUpdateTransaction\" target=_blank>Read more</a>")]
        void AddOrUpdateTransaction(int employeeId, Punch punch);
        /// <summary>
        /// Deletes punch transaction by given employee and date.
        /// </summary>
        [XmlRpcMethod(Description="Deletes punch transaction by given employee and date. <a href=\"http://docs.example/search.html?SearchText=DeleteTransaction\" target=_blank>Read more</a>")]
        int DeleteTransaction(int employeeId, System.DateTime date);
    }

    /// <summary>
    /// GetWage takes a whole EmployeeWage plus the date, job and department to apply the job
    /// costing rules to. It returns a CalculatedWage, which is a Wage with the computed figure
    /// added. Wage definitions, like punches, are deleted by employee and date.
    /// </summary>
    public interface IWageApi
    {
        /// <summary>
        /// Gets all wages for given employees.
        /// </summary>
        [XmlRpcMethod(Description="Gets all wages for given employees. <a href=\"http://docs.example/search.html?SearchText=GetEmployeeWages\" target=_blank>Read more</a>")]
        EmployeeWage[] GetEmployeeWages(int[] employeeIds);
        /// <summary>
        /// Gets employee's calculated wage according to all job costing rules.
        /// </summary>
        [XmlRpcMethod(Description = "Gets employee's calculated wage according to all job costing rules. <a href=\"http://docs.example/search.html?SearchText=GetWage\" target=_blank>Read more</a>")]
        CalculatedWage GetWage(EmployeeWage source, DateTime date, int jobId, int depId);
        /// <summary>
        /// Adds or updates a wage definition.
        /// </summary>
        [XmlRpcMethod(Description="Adds or updates a wage definition. <a href=\"http://docs.example/search.html?SearchText=AddOrUpdateWage\" target=_blank>Read more</a>")]
        void AddOrUpdateWage(int employeeId, Wage wage);
        /// <summary>
        /// Deletes wage definition by given employee and date.
        /// </summary>
        [XmlRpcMethod(Description="Deletes wage definition by given employee and date. <a href=\"http://docs.example/search.html?SearchText=DeleteWage\" target=_blank>Read more</a>")]
        int DeleteWage(int employeeId, System.DateTime date);
    }
}
