/*
 * Implements Iuser by adding a customer in a short-lived context that is disposed once the save
 * commits. The validated properties declared here are not read by save, which uses only its
 * argument.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace myZone.Models
{
    public class UserRepository:Iuser
    {
        public int Id { get; set; }
        public string fname { get; set; }
        public string lastname { get; set; }

        [DisplayName("userName")]
        [Required(ErrorMessage = "Enter the username...!!!")]
        public string username { get; set; }

        /// <summary>
        /// For validation to pass, email must be present and shaped like an email address.
        /// </summary>
        [Required]
        [EmailAddress(ErrorMessage = "Invalid Email")]
        [DisplayName("Email :")]
        public string email { get; set; }
        public string phone { get; set; }
        public string city { get; set; }
        public string country { get; set; }

        [Required(ErrorMessage = "Enter the Password...!!!")]
        public string pswd { get; set; }

        #region save new user
        public void save(custmer u)
        {
            using (var cont = new Database1Entities8())
            {
                cont.custmers.Add(u);
                cont.SaveChanges();
            }
        }
        #endregion
    }
}
