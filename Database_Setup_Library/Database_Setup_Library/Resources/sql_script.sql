CREATE DATABASE `tam`;
USE `tam`;
CREATE TABLE `inf_holiday_days` (
  `inf_holiday_id` INT NOT NULL,
  `name` VARCHAR(100) NOT NULL,
  `date` DATE NOT NULL
);
CREATE TABLE `ser_reg` (
  `hard_id` VARCHAR(100) NOT NULL
);
