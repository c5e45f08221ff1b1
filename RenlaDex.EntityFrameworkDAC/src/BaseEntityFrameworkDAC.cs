/*
 * Wraps a WCF Data Services client context in generic create, read, update and delete calls for
 * one entity type, and addresses its entity set by the type's class name. Derived classes must
 * assign _context in Initialize before any call. Create, Update and Delete only queue changes,
 * while the Immediate variants and SaveChanges send them. Most failures are logged through
 * ErrorLog rather than thrown, so callers get null, an empty sequence or nothing.
 */
namespace RenlaDex.EntityFrameworkDAC
{
    using System;
    using System.Collections.Generic;
    using System.Data.Services.Client;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Xml.Linq;

    using LANROTROBlackpointGeneral.ErrorControls;

    public abstract class BaseEntityFrameworkDAC<T> where T : class
    {
        /// <summary>
        /// Shared by every call on this instance, so all queued changes go out together on the next
        /// save; stays null when the derived Initialize finds no service address.
        /// </summary>
        protected DataServiceContext _context;

        protected abstract void Initialize();

        public void Create(T entity)
        {
            try
            {
                // Marks the entity as added under the set named typeof(T).Name, for example
                // "Activity" for Activity; nothing is sent until a save.
                _context.AddObject(typeof(T).Name, entity);
            }
            catch (DataServiceRequestException dsrex)
            {
                CreatErrorLogEntry(dsrex);
            }
        }

        public void ImmediateCreate(T entity)
        {
            try
            {
                _context.AddObject(typeof(T).Name, entity);
                // Sends every pending change in the context, not only this entity, one request per
                // change because no batch option is given.
                _context.SaveChanges();
            }

            catch (DataServiceRequestException dsrex)
            {
                CreatErrorLogEntry(dsrex);
                // Detaching removes the failed insert from tracking so the next save does not send
                // it again.
                _context.Detach(entity);
            }
        }

        public T Read(Expression<Func<T, bool>> predicate)
        {
            try
            {
                return
                    _context.CreateQuery<T>(typeof(T).Name)
                        .Where(predicate)
                        .FirstOrDefault();
            }
            catch (DataServiceQueryException)
            {
                return null;
            }          
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
                return null;
            }
        }

        public IEnumerable<T> ReadAll()
        {
            try
            {
                // Execute sends the request here, so service errors are caught now rather than
                // when the caller enumerates.
                return _context.CreateQuery<T>(typeof(T).Name).Execute();
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
                return Enumerable.Empty<T>();
            }
        }

        public void Update(T entity)
        {
            try
            {
                AttachEntityToContext(entity);
                _context.UpdateObject(entity);
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
            }
        }

        public void ImmediateUpdate(T entity)
        {
            try
            {
                AttachEntityToContext(entity);
                _context.UpdateObject(entity);
                _context.SaveChanges();
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
            }
        }

        public void Delete(T entity)
        {
            try
            {
                AttachEntityToContext(entity);
                _context.DeleteObject(entity);
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
            }
        }

        public void ImmediateDelete(T entity)
        {
            try
            {
                AttachEntityToContext(entity);
                _context.DeleteObject(entity);
                _context.SaveChanges();
            }
            catch (Exception ex)
            {
                CreatErrorLogEntry(ex);
            }
        }

        public void SaveChanges(bool overrideExceptionHandling = false)
        {
            try
            {
                // Batch packs all pending changes into one request: three Update calls followed by
                // SaveChanges produce a single batch carrying three changes.
                _context.SaveChanges(System.Data.Services.Client.SaveChangesOptions.Batch);
            }
            catch (Exception ex)
            {
                if (overrideExceptionHandling)
                {
                    throw ex;
                }
                CreatErrorLogEntry(ex);
            }
        }

        private void CreatErrorLogEntry(Exception ex)
        {
            string message = string.Empty;

            try
            {
                if (ex.InnerException != null)
                {
                    // The inner message is parsed as XML and Value keeps only its text, so a body
                    // with an empty code element and a message element holding Not found is logged
                    // as Not found.
                    message = XElement.Parse(ex.InnerException.Message).Value;
                }
                else
                {
                    message = ex.Message;
                }
            }
            catch
            {
                // Reached when parsing the inner message fails; the raw inner text is logged
                // instead.
                message = ex.InnerException.Message;
            }


            ErrorLog.CreateEntryAndNotify(
                eErrorType.Error,
                "ENTITYFRAMEWORKDAC",
                "CreatErrorLogEntry",
                message);
        }

        private void AttachEntityToContext(T entity)
        {
            // Matching is by reference, so another instance with the same key is not found;
            // tracked objects skip AttachTo because it throws for them.
            if (!_context.Entities.Any(descriptor => descriptor.Entity == entity))
            {
                _context.AttachTo(typeof(T).Name, entity);
            }
        }
    }
}
